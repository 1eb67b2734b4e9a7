/*
 * Paged search over review monitor reports, filtered by company, ASIN, site, category and input
 * user.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SearchAmazonReviewMonitorReport:PageBaseModelRequest
    {
        public int CompanyID { get; set; }
        public string ASIN { get; set; }

        public string Site { get; set; }

        public string Category { get; set; }

        public string InputUserID { get; set; }
    }
}
