/*
 * Identifies one mail for an app detail lookup; model validation rejects a request that has no ID.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.App.Mail
{
    /// <summary>
    /// SourceID carries no attribute, so it may be null.
    /// </summary>
    public class AppQueryMailsDetailRequest : AppBaseRequest
    {
        /// <summary>
        /// 邮件ID
        /// </summary>
        [Required(ErrorMessage = "邮件ID不能为空!")]
        public string ID { get; set; }

        /// <summary>
        /// 目录ID
        /// 获取已发送邮件使用到该字段
        /// </summary>
        public string SourceID { get; set; }
    }
}
