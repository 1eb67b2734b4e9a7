namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 通过ASIN获取关键词监控
    /// </summary>
    public class KeywordsByAsinRequest
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public string productID { get; set; }

        /// <summary>
        /// 监控人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }
    }
}
