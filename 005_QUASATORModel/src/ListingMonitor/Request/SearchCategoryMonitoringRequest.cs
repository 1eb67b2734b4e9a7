/*
 * Paged search of category monitoring records for a company, narrowed by the lister's user ID and
 * by marketplace.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SearchCategoryMonitoringRequest : PageBaseModelRequest
    {

        public int CompanyID { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string UserID { get; set; }
       
        /// <summary>
        /// 市场
        /// </summary>
        public string MarketPlaceName { get; set; }

    }
}
