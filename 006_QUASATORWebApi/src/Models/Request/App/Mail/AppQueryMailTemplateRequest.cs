namespace QUASATOR.WebApi.Models.Request.App.Mail
{
    /// <summary>
    /// 邮件模板
    /// </summary>
    public class AppQueryMailTemplateRequest : AppBaseRequest
    {
        /// <summary>
        /// 目录ID
        /// </summary>
        public int? BoxID { get; set; }
    }
}
