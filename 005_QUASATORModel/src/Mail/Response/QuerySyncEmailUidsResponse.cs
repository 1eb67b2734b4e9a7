using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// UIDs of the mails waiting in one seller's account, or the Message telling why none were read.
    /// </summary>
    public class QuerySyncEmailUidsResponse
    {
        public string SellerID { get; set; }
        public string EmailAccount { get; set; }
        public string Message { get; set; }
        public List<long> Uids { get; set; }
    }
}
