namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 监控查询
    /// </summary>
    public class AmazonKeywordsMonitoringAsinRequest:PageBaseModelRequest
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keywords { get; set; }

        /// <summary>
        /// 评论日期
        /// </summary>
        public string ReviewDateFrom { get; set; }

        /// <summary>
        /// 评论日期
        /// </summary>
        public string ReviewDateTo { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; }

        /// <summary>
        /// 是否危险(0:全部;1:已危险;2:未危险)
        /// </summary>
        public string Flagged { get; set; }
        /// <summary>
        /// 搜索模式 Asin、Keywords、类目名模糊搜索
        /// </summary>
        public string SearchMode { get; set; }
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
