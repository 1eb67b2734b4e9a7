namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Filter for advert statistics. Currency defaults to "USD" when the caller leaves it unset.
    /// </summary>
    public class QueryAdvertStatisticsReq: AdvertPageBaseReq
    {
        public string UserID { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartReportDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndReportDate { get; set; }
        /// <summary>
        /// 货币类型
        /// </summary>
        public string Currency { get; set; } = "USD";
        /// <summary>
        /// 是否刷新
        /// </summary>
        public bool IsRefresh { get; set; }
    }
}
