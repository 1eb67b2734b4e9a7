using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Downloads the mails with these UIDs from the seller's mail account.
    /// </summary>
    public class SyncEmailDetailsReq : BussinessBaseRequest
    {
        public List<string> MailUids { get; set; }
    }
}
