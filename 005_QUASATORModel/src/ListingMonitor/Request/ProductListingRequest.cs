using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ProductListingRequest
    /// </summary>
    public class ProductListingRequest: PageBaseModelRequest
    {
        /// <summary>
        /// ID
        /// </summary>
        public List<string> ID { get; set; }

        /// <summary>
        /// 搜索模式 Asin Sku
        /// </summary>
        public string SearchMode { get; set; }
        /// <summary>
        /// key
        /// </summary>
        public string KeyWords { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string CompanyID { get; set; }
        /// <summary>
        /// 市场
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        ///  监控时间
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// 监控时间
        /// </summary>
        public string EndDate { get; set; }
    }
}
