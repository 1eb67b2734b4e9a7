using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Mail counts of these sellers.
    /// </summary>
    public class QueryMailCountRequest
    {
        public List<string> SellerIds { get; set; }
    }
}
