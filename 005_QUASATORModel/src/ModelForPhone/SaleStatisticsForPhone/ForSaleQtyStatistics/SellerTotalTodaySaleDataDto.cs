namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// Grand totals for the seller list. It has no currency field, unlike the other totals types.
    /// </summary>
    public class SellerTotalTodaySaleDataDto
    {
        /// <summary>
        /// Number of rows these totals were summed over.
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 总的今日销售量
        /// </summary>
        public decimal TodaySaleQty { get; set; }
        /// <summary>
        /// 总的今日销售额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 总的昨日销售量
        /// </summary>
        public decimal YestodaySaleQty { get; set; }
        /// <summary>
        /// 总的昨日销售额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; }
        /// <summary>
        /// 总的昨日一天更多的销售量
        /// </summary>
        public decimal OneDayMoreSaleQty { get; set; }
        /// <summary>
        /// 总的昨日一天更多的销售额
        /// </summary>
        public decimal OneDayMoreSaleMoney { get; set; }
        /// <summary>
        /// 总的昨日二天更多的销售量
        /// </summary>
        public decimal TwoMoreDaysSaleQty { get; set; }
        /// <summary>
        /// 总的昨日二天更多的销售额
        /// </summary>
        public decimal TwoMoreDaysSaleMoney { get; set; }
    }
}
