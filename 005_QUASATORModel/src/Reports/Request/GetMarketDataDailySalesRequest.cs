namespace QUASATOR.Model.Reports.Request
{
    /// <summary>
    /// 每日回调日均量请求对象
    /// </summary>
    public class GetMarketDataDailySalesRequest
    {
        /// <summary>
        /// sellerid
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// Asin
        /// </summary>
        public string Asin { get; set; }
        /// <summary>
        /// 计算时间 格式为 yyyyMMdd
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 计算时间 格式为 yyyyMMdd
        /// </summary>
        public string EndTime { get; set; }
    }
}
