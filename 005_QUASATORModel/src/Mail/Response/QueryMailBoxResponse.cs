using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// Buyer folders have BoxID above -1, Amazon folders below 0.
    /// </summary>
    public class QueryMailBoxResponse
    {
        public List<QueryMailBox> BuyersBox { get; set; }
        public List<QueryMailBox> AmazonBox { get; set; }
    }

    /// <summary>
    /// A folder with the number of mails in it.
    /// </summary>
    public class QueryMailBox : MailBox
    {
        public int MailCount { get; set; }
    }
}
