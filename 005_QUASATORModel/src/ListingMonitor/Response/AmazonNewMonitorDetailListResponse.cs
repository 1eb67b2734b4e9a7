using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 新品监控列表
    /// </summary>
    public class AmazonNewMonitorDetailListResponse
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 产品主图
        /// </summary>
        public string Img { get; set; }

        /// <summary>
        /// 亚马逊发起请求的卖家Id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 上架国家
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 跟卖卖家
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 评论数
        /// </summary>
        public int Rating { get; set; }

        /// <summary>
        /// 类目排名
        /// </summary>
        public int? Rank { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// Text form of Status, filled in separately from it. Changing Status alone leaves this
        /// text stale.
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        /// 评分
        /// </summary>
        public decimal Star { get; set; }

        /// <summary>
        /// 分类
        /// </summary>
        public string AmazonCategory { get; set; }

        /// <summary>
        /// 监控时间
        /// </summary>
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 最后一次同步的时间
        /// </summary>
        public DateTime LastDateTime { get; set; }

        
        /// <summary>
        /// 首次上架时间
        /// </summary>
        public DateTime? DateFirstAvailable { get; set; }

        /// <summary>
        /// 首次上架时间
        /// </summary>
        public string DateFirstAvailableText { get; set; }

        /// <summary>
        /// 是否新品：0 否，1是
        /// </summary>

        public int IsNew { get; set; }

        /// <summary>
        /// 计价单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 分类-中文
        /// </summary>
        public string CategoryCName { get; set; }

    }
}
