/*
 * Input for a new blacklist entry: a keyword, a memo and a list of prohibit values.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class ListingProductBlackReq
    {
        public List<string> Prohibit { get; set; }
        public string Keyword { get; set; }
        public string Memo { get; set; }
    }
}
