namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// The ASIN arrives as raw text in txtASIN, as a single string rather than a list.
    /// </summary>
    public class AddReviewMonitoringAsinRequest
    {
        /// <summary>
        /// 分类
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// ASIN
        /// </summary>
        public string txtASIN { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; }
    }
}
