using System;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// One row of a mail list. Attachment holds the file links separated by '|'; sent mails carry
    /// the mail they answer in SourceID and its folder in mBoxID.
    /// </summary>
    public class QueryMailsResponse
    {
        public string ID { get; set; }
        public string SellerID { get; set; }
        public long MailUID { get; set; }
        public string MailFromName { get; set; }
        public string MailFrom { get; set; }
        public string MailTo { get; set; }
        public string Subject { get; set; }
        public string Attachment { get; set; }
        public bool IsAttachment { get; set; }
        public DateTime? MailDate { get; set; }
        public string ReplyMan { get; set; }
        public DateTime? ReplyTime { get; set; }
        public bool IsReply { get; set; }
        public int BoxID { get; set; }
        public string IsRead { get; set; }
        public string ReadMan { get; set; }
        public string OrderID { get; set; }
        public bool? IsLast { get; set; }
        public string ConversationID { get; set; }
        public bool? IsStarMark { get; set; }
        public string SourceID { get; set; }
        public int? mBoxID { get; set; }
        public int MailStatus { get; set; }
    }
}
