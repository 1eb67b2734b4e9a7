using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Response
{
    /// <summary>
    /// Suggested bid with its range for an ad group.
    /// </summary>
    public class QueryAdGroupRecommendationsBidResponse
    {   

        /// <summary>
        /// 建议竞价
        /// </summary>
        public decimal suggested { get; set; }

        /// <summary>
        /// 范围始
        /// </summary>
        public decimal rangeStart { get; set; }

        /// <summary>
        /// 范围终
        /// </summary>
        public decimal rangeEnd { get; set; }
    }

    public class AdGroupBidRecommendationsResponse
    {

        /// <summary>
        /// 广告组Id
        /// </summary>
        public long adGroupId { get; set; }

        public QueryAdGroupRecommendationsBidResponse suggestedBid { get; set; }
    }


    /// <summary>
    /// Trend series for charts; each list is aligned by index with ReportDateList and defaults to
    /// empty so it serializes as [] rather than null.
    /// </summary>
    public class QueryAdvertReportThendResponse
    {

        /// <summary>
        /// 广告币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Dates forming the x-axis; every other list must hold one entry per date.
        /// </summary>
        public List<string> ReportDateList { get; set; } = new List<string>();


        /// <summary>
        /// 点击
        /// </summary>
        public List<string> ClicksList { get; set; } = new List<string>();

        /// <summary>
        /// 曝光
        /// </summary>
        public List<string> ImpressionsList { get; set; } = new List<string>();


        /// <summary>
        /// 花费
        /// </summary>
        public List<string> CostList { get; set; } = new List<string>();

        /// <summary>
        /// 销售额
        /// </summary>
        public List<string> SalesList { get; set; } = new List<string>();

        /// <summary>
        /// 订单量
        /// </summary>
        public List<string> OrdersList { get; set; } = new List<string>();


        /// <summary>
        /// 每次点击花费
        /// </summary>
        public List<string> CPCList { get; set; } = new List<string>();

        /// <summary>
        /// 广告投入产出比
        /// </summary>
        public List<string> ACosList { get; set; } = new List<string>();
    }


    /// <summary>
    /// Totals plus per-date series; unlike the trend response these lists are not initialized and
    /// may serialize as null.
    /// </summary>
    public class QueryAdvertStatisticsResponse
    {
        /// <summary>
        /// 广告币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public string SalesAmount { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public string SalesQty { get; set; }

        /// <summary>
        /// CN花费
        /// </summary>
        public string Cost { get; set; }

        /// <summary>
        /// 广告投入产出比
        /// </summary>
        public string ACoS { get; set; }

        /// <summary>
        /// Per-date series aligned by index with the lists below.
        /// </summary>
        public List<string> ReportDateList { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public List<string> SalesAmountList { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public List<string> SalesQtyList { get; set; }

        /// <summary>
        /// CN花费
        /// </summary>
        public List<string> CostList { get; set; }

        /// <summary>
        /// 广告投入产出比
        /// </summary>
        public List<string> ACoSList { get; set; }
    }
}
