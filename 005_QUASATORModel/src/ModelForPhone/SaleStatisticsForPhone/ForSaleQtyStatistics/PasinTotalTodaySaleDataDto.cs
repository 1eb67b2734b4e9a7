namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// Grand totals for the parent ASIN list, with a currency sign.
    /// </summary>
    public  class PasinTotalTodaySaleDataDto
    {
        /// <summary>
        /// Number of rows these totals cover.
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
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
    }
}
