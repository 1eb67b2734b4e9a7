using System.Collections.Generic;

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
        /// The flag codes to filter by; -1 stands for listings without a flag.
        /// </summary>
        public List<string> Flagged { get; set; }

        /// <summary>
        /// Defaults to false, so the filter is off unless the caller sets it.
        /// </summary>
        public bool IsNotRelational { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 是否获取BuyBox价格
        /// </summary>
        public bool IsShowBuyBox { get; set; }

        /// <summary>
        /// 是否获取亚马逊费用预估
        /// </summary>
        public bool IsShowFeesEstimate { get; set; }

    }
   


}
