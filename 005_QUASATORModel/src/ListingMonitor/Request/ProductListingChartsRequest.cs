namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ProductListingChartsRequest
    /// </summary>
    public class ProductListingChartsRequest
    {
        /// <summary>
        /// ListingType
        /// </summary>
        public string ListingType { get; set; }

        /// <summary>
        /// Asin
        /// </summary>
		public string Asin  { get; set; }

        /// <summary>
        /// 市场简称
        /// </summary>
		public string MarketPlaceName { get; set; }

        /// <summary>
        /// 时间  例：2018/8/31格式
        /// </summary>
		public string strDate { get; set; }
    }
}
