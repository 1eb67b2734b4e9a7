namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 查询评论监测ASIN列表
    /// </summary>
    public class SearchReviewMonitoringAsinRequest:SearchReviewMonitorRequest
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }
}
