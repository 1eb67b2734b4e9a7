using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// One rank point for a keyword. RankType is an int here, but a string in
    /// GetMarketDataResponse.
    /// </summary>
    public class KeywordsRandResponse
    {
        /// <summary>
        /// 类型：3，自然排名，1广告位排名
        /// </summary>
        public int RankType { get; set; }

        /// <summary>
        /// 产品ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 排名
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 搜索关键词
        /// </summary>
        public string SearchKeywords { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }

}
