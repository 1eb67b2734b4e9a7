using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Mail list of the sellers in SellerIDList. Subject, when given, is searched instead of
    /// SearchText, which is matched against the column named by mailSearchType.
    /// </summary>
    public class QueryMailsReq : PageBaseModelRequest
    {
        public bool IsAmazonMail { get; set; }
        public int? BoxID { get; set; }
        public MailScreenEnum mailScreenEnum { get; set; }
        public MailSearchTypeEnum mailSearchType { get; set; }
        public string SearchText { get; set; }
        public string Subject { get; set; }
    }
}
