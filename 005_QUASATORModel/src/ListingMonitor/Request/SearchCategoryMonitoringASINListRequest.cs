namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 详情查询
    /// </summary>
    public class SearchCategoryMonitoringASINListRequest:PageBaseModelRequest
    {
        
        /// <summary>
        /// Scopes the search to one company.
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        ///  分类
        /// </summary>
        public string CategoryName { get; set; }
		/// <summary>
		/// 市场
		/// </summary>
		public string MarketPlaceName { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string InputDateFrom { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string InputDateTo { get; set; }

        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

    }
}
