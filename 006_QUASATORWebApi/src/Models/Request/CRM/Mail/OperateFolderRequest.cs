using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 新建或修改目录
    /// </summary>
    public class OperateFolderRequest : BaseRequest
    {
        /// <summary>
        /// Chooses the action that is applied to MailBox.
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// 文件夹实体
        /// </summary>
        public FolderEntity MailBox { get; set; }
    }

    /// <summary>
    /// Folder data for create or edit. Id is an int, so a missing value binds as 0.
    /// </summary>
    public class FolderEntity
    {
        /// <summary>
        /// Defaults to 0 when the client leaves it out.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 文件夹名称
        /// </summary>
        public string BoxName { get; set; }
        /// <summary>
        /// 上层ID
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int SortID { get; set; }
    }
}
