namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// One seller's sales by day bucket, with one currency sign for all money fields.
    /// </summary>
    public class SellerTodaySaleDataDto
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// 今日销售量
        /// </summary>
        public decimal TodaySaleQty { get; set; }
        /// <summary>
        /// 今日销售额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日销售量
        /// </summary>
        public decimal YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨日销售额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日一天更多的销售量
        /// </summary>
        public decimal OneDayMoreSaleQty { get; set; }
        /// <summary>
        /// 昨日一天更多的销售额
        /// </summary>
        public decimal OneDayMoreSaleMoney { get; set; }
        /// <summary>
        /// 昨日二天更多的销售量
        /// </summary>
        public decimal TwoMoreDaysSaleQty { get; set; }
        /// <summary>
        /// 昨日二天更多的销售额
        /// </summary>
        public decimal TwoMoreDaysSaleMoney { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
    }
}
