/*
 * Holds one day's sales figures: shipped quantity, order count and sale amount, with the currency
 * code as a separate string because the decimal amount carries none.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics
{
    public class SaleDataPerDayDto
    {
        public DateTime PurchaseDate { get; set; }

        /// <summary>
        /// 出货量
        /// </summary>
        public int SaleQty { get; set; }

        /// <summary>
        /// 单量
        /// </summary>
        public int OrderQty { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        public string Currency { get; set; }
    }
}
