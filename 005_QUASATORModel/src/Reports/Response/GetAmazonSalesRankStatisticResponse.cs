using System;

namespace QUASATOR.Model.Reports.Response
{
    /// <summary>
    /// Sales-rank point for one category on one date; Rank is null when no rank was recorded.
    /// </summary>
    public class GetAmazonSalesRankStatisticResponse
    {
        /// <summary>
        /// 排名类目编码
        /// </summary>
        public string RankCategory { get; set; }
        /// <summary>
        /// 排名类目名称
        /// </summary>
        public string RankCategoryName { get; set; }
        /// <summary>
        /// 日期
        /// </summary>

        public DateTime InputDate { get; set; }
        /// <summary>
        /// 排名
        /// </summary>
        public int? Rank { get; set; }


    }
    /// <summary>
    /// 日均销量
    /// </summary>
    public class GetAmazonDailyMeanSalesStatisticResponse
    {
        /// <summary>
        /// 日期
        /// </summary>

        public DateTime PurchaseDate { get; set; }
        /// <summary>
        /// ASIN
        /// </summary>

        public string Asin { get; set; }
        /// <summary>
        /// 销量
        /// </summary>
        public int? SoldQty { get; set; }


    }
}
