namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// Every filter, dates included, arrives as a string, so parsing and the empty case are left to
    /// the query code.
    /// </summary>
    public class AmazonListingRequest : PageBaseModelRequest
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
        /// <summary>
        /// 所属部门
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// 开通日期从
        /// </summary>
        public string OpenDateFrom { get; set; }
        /// <summary>
        /// 开通日期至
        /// </summary>
        public string OpenDateTo { get; set; }

        /// <summary>
        /// String here, while the flag request uses int, so callers cannot copy the value across
        /// without converting it.
        /// </summary>
        public string Flagged { get; set; }

        /// <summary>
        /// Defaults to false, so the filter is off unless the caller sets it.
        /// </summary>
        public bool IsNotRelational { get; set; }

    }
   


}
