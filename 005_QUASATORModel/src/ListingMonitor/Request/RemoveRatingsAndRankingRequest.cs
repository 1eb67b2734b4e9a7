namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 移除排名
    /// </summary>
    public class RemoveRatingsAndRankingRequest
    {
        /// <summary>
        /// 红色点击移除ASIN的唯一主键 
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 移除对应的ASIN
        /// </summary>
        public string asin { get; set; }
    }
}
