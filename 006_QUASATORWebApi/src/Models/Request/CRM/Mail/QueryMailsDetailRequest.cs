/*
 * Identifies a mail for a detail lookup; validation rejects a missing ID, while SourceID stays
 * optional.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    public class QueryMailsDetailRequest : BaseRequest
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
