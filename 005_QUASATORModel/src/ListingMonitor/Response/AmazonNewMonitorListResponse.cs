using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 亚马逊新品监控列表
    /// </summary>
    public class AmazonNewMonitorListResponse
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 亚马逊站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 亚马逊发起请求的卖家Id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 异常内容
        /// </summary>
        public string ExceptionContent { get; set; }

        /// <summary>
        /// 监控状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 产品数量
        /// </summary>
        public int ProductCount { get; set; }

        /// <summary>
        /// 1天上架商品数量
        /// </summary>
        public int NewProductCount1 { get; set; }

        /// <summary>
        /// 7天上架商品数量
        /// </summary>
        public int NewProductCount7 { get; set; }

        /// <summary>
        /// 15天上架商品数量
        /// </summary>
        public int NewProductCount15 { get; set; }

        /// <summary>
        /// 30天上架商品数量
        /// </summary>
        public int NewProductCount30 { get; set; }

        /// <summary>
        /// 60天上架商品数量
        /// </summary>
        public int NewProductCount60 { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 最后一次同步该监控的时间
        /// </summary>
        public DateTime LastSynTime { get; set; }

        /// <summary>
        /// 平均评分
        /// </summary>
        public decimal Star { get; set; }

        /// <summary>
        /// 月销量
        /// </summary>
        public decimal OneMonth { get; set; }

        /// <summary>
        /// 季销量
        /// </summary>
        public decimal ThreeMonths { get; set; }

        /// <summary>
        /// 年销量
        /// </summary>
        public decimal TwelveMonths { get; set; }
        /// <summary>
        ///备注
        /// </summary>
        public string Remark { get; set; }
    }
}
