namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// ProductListingResponse
    /// </summary>
    public class ProductListingResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// A second key beside ID. The delete request also takes both lists, listID and listMainID.
        /// </summary>
        public int MainID { get; set; }
        /// <summary>
        /// 产品ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 产品主图
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal BuyBoxPrice { get; set; }

        /// <summary>
        /// 卖家数
        /// </summary>
        public int OfferCount { get; set; }

        /// <summary>
        /// 产品排名
        /// </summary>
        public string Rank { get; set; }

        /// <summary>
        /// 产品评分
        /// </summary>
        public string AVGStar { get; set; }

        /// <summary>
        /// 评分数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 产品数据
        /// </summary>
        public string priceRate { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public string RankRate { get; set; }

        /// <summary>
        /// 卖家
        /// </summary>
        public string OfferRate { get; set; }

        /// <summary>
        /// 产品评分
        /// </summary>
        public int lastTotal { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        ///  监控时间（格式:年-月-日 时:分:秒）
        /// </summary>
        public string InputDate { get; set; }

    }
}
