using System.Collections;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 关键词监控列表
    /// </summary>
    public class KeywordsByAsinResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// RecordID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 搜索关键词
        /// </summary>
        public string SearchKeywords { get; set; }

        /// <summary>
        /// 最后一次抓取排名
        /// </summary>
        public string LastRank { get; set; }

        /// <summary>
        /// 最后一次的排名(页码)
        /// </summary>
        public string LastPage { get; set; }



        /// <summary>
        /// 在商品位置
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// 一页有几个商品
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 状态：0停用，1启用
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 最后抓取时间
        /// </summary>
        public string LastUpdateRankTime { get; set; }



        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 操作状况
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 扩展字段：1代表广告位排名，在表里就是PPC字段
        /// </summary>
        public int isppc { get; set; }

        /// <summary>
        /// 广告排名第几页
        /// </summary>
        public int PPCPage { get; set; }

        /// <summary>
        /// 广告排名
        /// </summary>
        public int PPCRank { get; set; }

        /// <summary>
        /// 广告位置
        /// </summary>
        public int PPCLocation { get; set; }

        /// <summary>
        /// 分类类目
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 前一天排名
        /// </summary>
        public string PreviousRank { get; set; }

        /// <summary>
        /// 前一天广告排名
        /// </summary>
        public string PreviousPPCRank { get; set; }

        /// <summary>
        ///排名变化率
        /// </summary>
        public string RankChange { get; set; }


        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public string Lister { get; set; }

        /// <summary>
        /// Page,PPCPage
        /// </summary>
        public Hashtable GetMarketData_V2 { get; set; }

    }
}
