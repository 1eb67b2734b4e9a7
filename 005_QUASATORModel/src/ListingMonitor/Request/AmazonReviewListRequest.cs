using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// Paged review list. Every list filter here is optional at the model level.
    /// </summary>
    public class AmazonReviewListRequest: PageBaseModelRequest
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 分类列表
        /// </summary>
		public List<string> CategoryList { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public List<string> MarketPlaceNameList { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public List<string> InputUserIDList { get; set; }

        /// <summary>
        /// 监控日期从
        /// </summary>
        public string InputDateFrom { get; set; }

        /// <summary>
        /// 监控日期到
        /// </summary>
        public string InputDateTo { get; set; }
    }
}
