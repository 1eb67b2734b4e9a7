using System;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Sales totals for one day. The date is a DateTime here, while other daily DTOs hold it as a
    /// string.
    /// </summary>
    public class PerDaySaleQtyDto
    {
        /// <summary>
        /// 购买日期
        /// </summary>
        public DateTime PurchaseDate { get; set; }
        /// <summary>
        /// 销售量
        /// </summary>
        public decimal SaleQty { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 销售额-签名 如$
        /// </summary>
        public string Currency { get; set; }
    }
}
