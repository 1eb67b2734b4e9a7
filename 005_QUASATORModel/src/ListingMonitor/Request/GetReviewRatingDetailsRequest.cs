namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// Dates are strings, so parsing and format checks happen wherever they are used.
    /// </summary>
    public class GetReviewRatingDetailsRequest
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 监控日期从
        /// </summary>
        public string InputDateFrom { get; set; }

        /// <summary>
        /// 监控日期到
        /// </summary>
        public string InputDateTo { get; set; }
    }
}
