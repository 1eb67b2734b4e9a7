using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 获取该站点下所有的asin
    /// </summary>
    public class GetListAmazonASINRequest
    {
        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// ASIN列表
        /// </summary>
        public List<string> ASINList { get; set; }

    }
}
