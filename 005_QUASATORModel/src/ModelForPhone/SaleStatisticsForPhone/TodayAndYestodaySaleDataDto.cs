namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Today and yesterday totals kept side by side for comparison.
    /// </summary>
    public class TodayAndYestodaySaleDataDto
    {       
        /// <summary>
        /// 今日销售数
        /// </summary>
        public int TodaySaleQty { get; set; }
        /// <summary>
        /// 今日订单数
        /// </summary>
        public int TodayOrderQty { get; set; }
        /// <summary>
        /// 今日销售额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日销售数
        /// </summary>
        public int YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨日订单数
        /// </summary>
        public int YestodayOrderQty { get; set; }
        /// <summary>
        /// 昨日销售额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; } 
    }
}
