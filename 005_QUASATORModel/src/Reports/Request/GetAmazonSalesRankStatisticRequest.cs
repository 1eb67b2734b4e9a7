namespace QUASATOR.Model.Reports.Request
{
    /// <summary>
    /// Sales-rank query; StartTime and EndTime are strings whose format is set by the consumer.
    /// </summary>
    public class GetAmazonSalesRankStatisticRequest
    {
        /// <summary>
        /// sellerid
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string MarketPlaceName { get; set; }
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public string EndTime { get; set; }
    }
}
