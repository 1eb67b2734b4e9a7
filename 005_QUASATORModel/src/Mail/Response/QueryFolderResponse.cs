/*
 * Extends MailBox with a ParentName string beside the inherited ParentID.
 */
namespace QUASATOR.Model.Mail.Response
{
    public class QueryFolderResponse:MailBox
    {
        /// <summary>
        /// 父级名称
        /// </summary>
        public string ParentName { get; set; }

    }
}
