namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 产品差评评分星图
    /// </summary>
    public class RatingsAndRankingStarChartRequest
    {
        /// <summary>
        /// 监控需要的唯一ID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        ///  产品ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 搜索的开始日期
        /// </summary>
        public string StartDateStr { get; set; }

        /// <summary>
        /// 搜索的结束日期
        /// </summary>
        public string EndDateStr { get; set; }

        /// <summary>
        /// 搜索的类型：对比查询：两个及以上ASIN的评分及排名查询;单个ASIN展示评分星图：查询单个ASIN的评分和排名星图
        /// </summary>
        public string DataType { get; set; }
    }
}
