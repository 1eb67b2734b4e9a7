/*
 * Queries blacklist entries using the inherited page and sort settings, filtering by keyword, by
 * creation date range and by prohibit values.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class QueryListingProductBlackReq : ListingPageBaseReq
    {
        public string KeyWord { get; set; }
        public string CreationDateFrom { get; set; }
        public string CreationDateTo { get; set; }
        public List<string> Prohibit { get; set; }
    }
}
