namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Sales totals for one hour of one purchase date.
    /// </summary>
    public class PerDayHourQtyDto
    {
        /// <summary>
        /// 小时
        /// </summary>
        public int Hour { get; set; }
        /// <summary>
        /// 购买日期
        /// </summary>
        public string PurchaseDate { get; set; }
        /// <summary>
        /// 销售量
        /// </summary>
        public int SaleQty { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        public int OrderQty { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SaleMoney { get; set; }
    }
}
