namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData
{
    /// <summary>
    /// 销售数据,单天
    /// </summary>
    public class SaleDataPerDayDto
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string PurchaseDate { get; set; }

        /// <summary>
        /// 销售份数
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 销售订单数
        /// </summary>
        public int OrderQty { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
    }
}
