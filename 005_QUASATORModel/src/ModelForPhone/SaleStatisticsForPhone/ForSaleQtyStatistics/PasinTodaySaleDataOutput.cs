using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// Parent ASIN sales page. Totals cover all matching rows, while the list holds one page.
    /// </summary>
    public class PasinTodaySaleDataOutput
    {
        /// <summary>
        /// Total matching parent ASIN count, used for paging.
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 获取今天日期 '04/30/2020'
        /// </summary>
        public string TodayDate { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 总的今日销售量
        /// </summary>
        public decimal TotalTodaySaleQty { get; set; }
        /// <summary>
        /// 总的今日销售额
        /// </summary>
        public decimal TotalTodaySaleMoney { get; set; }
        /// <summary>
        /// 总的昨日销售量
        /// </summary>
        public decimal TotalYestodaySaleQty { get; set; }
        /// <summary>
        /// 总的昨日销售额
        /// </summary>
        public decimal TotalYestodaySaleMoney { get; set; }
        /// <summary>
        /// 总的昨日一天更多的销售量
        /// </summary>
        public decimal TotalOneDayMoreSaleQty { get; set; }
        /// <summary>
        /// 总的昨日一天更多的销售额
        /// </summary>
        public decimal TotalOneDayMoreSaleMoney { get; set; }
        /// <summary>
        /// 总的昨日二天更多的销售量
        /// </summary>
        public decimal TotalTwoMoreDaysSaleQty { get; set; }
        /// <summary>
        /// 总的昨日二天更多的销售额
        /// </summary>
        public decimal TotalTwoMoreDaysSaleMoney { get; set; }
        /// <summary>
        /// Parent ASIN rows for the current page.
        /// </summary>
        public List<PasinTodaySaleDataDto> TodayAndYestodaySaleDataList { get; set; }
    }
}
