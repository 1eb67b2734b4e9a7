namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// Every MailTemplate field, and the name of the folder that BoxID refers to.
    /// </summary>
    public class QueryMailTemplateResponse : MailTemplate
    {
        /// <summary>
        /// 文件夹名
        /// </summary>
        public string BoxName { get; set; }
    }
}
