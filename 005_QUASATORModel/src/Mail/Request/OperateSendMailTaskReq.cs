using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Sends a reply to mail ID. OperateType 1 also marks that mail as replied.
    /// </summary>
    public class OperateSendMailTaskReq : BussinessBaseRequest
    {
        public string ID { get; set; }
        public int OperateType { get; set; }
        public string MailTo { get; set; }
        public string Subject { get; set; }
        public string SendContentText { get; set; }
        public string ContentText { get; set; }
        public List<string> AttachmentList { get; set; }
    }
}
