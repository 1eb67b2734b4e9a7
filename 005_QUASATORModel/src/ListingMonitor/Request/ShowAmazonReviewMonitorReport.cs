/*
 * A request with a marketplace name, an ASIN and a company id; unlike the search requests, it has
 * no paging base class.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class ShowAmazonReviewMonitorReport
    {
        /// <summary>
        /// 站点名称
        /// </summary>
        public string MarketPlaceName { get; set; }
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin { get; set; }
        public int CompanyID { get; set; }
    }
}
