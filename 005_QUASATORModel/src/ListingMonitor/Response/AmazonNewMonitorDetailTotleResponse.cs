namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 亚马逊新品监控列表
    /// </summary>
    public class AmazonNewMonitorDetailTotleResponse
    {

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 亚马逊站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 亚马逊发起请求的卖家Id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 监控状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 产品数量
        /// </summary>
        public int ProductCount { get; set; }

        /// <summary>
        /// 过去7 天上新产品数量
        /// </summary>
        public int NewProductCount7 { get; set; }

        /// <summary>
        /// 品牌数量
        /// </summary>
        public int BrandCount { get; set; }

        /// <summary>
        ///累计分类产品数量
        /// </summary>
        public int AmazonCategoryCount { get; set; }

        /// <summary>
        /// 平均评分
        /// </summary>
        public decimal Star { get; set; }

        /// <summary>
        /// 总评论数
        /// </summary>
        public int ALLFeedBack { get; set; }

    }
}
