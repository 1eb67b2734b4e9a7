namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// Same filter shape as the listing request, minus department and date range; all values arrive
    /// as strings and may be empty.
    /// </summary>
    public class FBAProductSalePriceRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchMode { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWords { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string Period { get; set; }
        /// <summary>
        /// FBA
        /// </summary>
        public string FulfillmentChannel { get; set; }
        /// <summary>
        /// 处理状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 开发人员
        /// </summary>
        public string SalesMan { get; set; }
    }
}
