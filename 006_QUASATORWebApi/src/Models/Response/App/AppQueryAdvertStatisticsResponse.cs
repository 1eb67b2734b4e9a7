using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Response.App
{
    /// <summary>
    /// App variant of the advert statistics, adding a row count and last update date; sales
    /// quantity is an integer here while other figures stay strings.
    /// </summary>
    public class AppQueryAdvertStatisticsResponse
    {
        /// <summary>
        /// 总条数
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 最新更新日期
        /// </summary>
        public string LastDate { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public string SalesAmount { get; set; }

        /// <summary>
        /// 销售量
        /// </summary>
        public int SalesQty { get; set; }

        /// <summary>
        /// CN花费
        /// </summary>
        public string Cost { get; set; }

        /// <summary>
        /// 广告投入产出比
        /// </summary>
        public string ACoS { get; set; }

        /// <summary>
        /// 广告币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Dates aligned by index with the series lists below.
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
