using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// Seller sales page with totals for today, yesterday and the two older day buckets. The list
    /// holds one row per seller.
    /// </summary>
    public  class SellerSaleDataOutputDto
    {   
        /// <summary>
        /// Total matching seller count, used for paging.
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
        /// Rows for the current page.
        /// </summary>
        public List<SellerTodaySaleDataDto> TodayAndYestodaySaleDataList { get; set; }
    }
}
