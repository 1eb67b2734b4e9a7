namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// SearchMode chooses which field KeyWords is matched against.
    /// </summary>
    public class Amazon_PreventFollowSellListNewRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 搜索模式 Asin、Sku、类目名搜索
        /// </summary>
        public string SearchMode { get; set; }
        /// <summary>
        /// key
        /// </summary>
        public string KeyWords { get; set; }

        /// <summary>
        /// 市场
        /// </summary>
        public string MarketPlaceName { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 商品类目
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string Lister { get; set; }
    }
}
