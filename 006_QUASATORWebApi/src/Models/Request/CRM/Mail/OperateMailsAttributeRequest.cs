/*
 * Web counterpart of the app mail attribute request: one enum action is applied to the listed mail
 * ids.
 */
using QUASATOR.Model.Enum;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 邮件操作基础父类
    /// </summary>
    public class OperateMailsAttributeRequest : BaseRequest
    {
        /// <summary>
        /// 操作动作
        /// </summary>
        public OperateMailsAttributeEnum OperateMailsAttribute { get; set; }
        /// <summary>
        /// 邮件IDS
        /// </summary>
        public List<string> MailIDs { get; set; }
        /// <summary>
        /// This is an int, so it defaults to 0 when the client omits it.
        /// </summary>
        public int BoxID { get; set; }
    }
}
