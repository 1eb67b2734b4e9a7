namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 通过asin获取市场数据
    /// </summary>
    public class GetMarketDataRequest
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string PRecordID { get; set; }

        /// <summary>
        /// 开始时间(yyyy-mm-dd)
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 结束时间(yyyy-mm-dd)
        /// </summary>
        public string EndTime { get; set; }

    }
}
