/*
 * Paged query that filters Amazon categories by company and by a list of marketplace names.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class AmazonCategoryRequest: PageBaseModelRequest
    {
        public int CompanyID { get; set; }

        public List<string> MarketplaceNameList { get; set; }
    }
}
