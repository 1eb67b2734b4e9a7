using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ProductMonitoring
    /// </summary>
    public class AddProductMonitoringRequest
    {
        
        /// <summary>
        /// 市场
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// ASIN编号
        /// </summary>
        public List<string> ASIN { get; set; }
    }
}
