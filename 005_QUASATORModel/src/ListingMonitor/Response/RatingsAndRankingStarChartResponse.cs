namespace QUASATOR.Model.ListingMonitor.Response
{
   public class RatingsAndRankingStarChartResponse
    {
        /// <summary>
        /// 监控ID
        /// </summary>
        public string PRecordID { get; set; }

        /// <summary>
        ///  产品ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public string Ranking { get; set; }

        /// <summary>
        /// 评论数
        /// </summary>
        public string Ratings { get; set; }

        /// <summary>
        /// 抓取日期，不带时间格式： 2018-05-17
        /// </summary>
        public string InputDate { get; set; }

        /// <summary>
        /// 抓取日期，带时间格式：2018-05-17 02:23:11
        /// </summary>
        public string InputDateTime { get; set; }

    }
}
