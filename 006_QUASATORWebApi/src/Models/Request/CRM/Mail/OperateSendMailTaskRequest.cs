using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// Payload for a send-mail task. OperateType is a plain int here, not OperateTypeEnum.
    /// </summary>
    public class OperateSendMailTaskRequest : BaseRequest
    {
        /// <summary>
        /// 主键
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 目录ID
        /// </summary>
        public int BoxID { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public int OperateType { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string MailTo { get; set; }
        /// <summary>
        /// 邮件主题
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 发送内容直接文本
        /// </summary>
        public string SendContentText { get; set; }
        /// <summary>
        /// 邮件内容直接文本
        /// </summary>
        public string ContentText { get; set; }
        /// <summary>
        /// 邮件附件列表
        /// </summary>
        public List<string> AttachmentList { get; set; }
    }
}
