namespace QUASATOR.Model.MainPage.Dto
{
    /// <summary>
    /// Sales totals for one day, with the date held as a string.
    /// </summary>
    public class SaleDataPerDayDto
    {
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
