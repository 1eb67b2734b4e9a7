/*
 * Holds one seller's sales for a purchase date: shipped quantity and amount in its own currency,
 * plus a total amount with its own currency code.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve
{
    public class SaleDataDto
    {
        public string SellerID { get; set; }

        public string PurchaseDate { get; set; }

        /// <summary>
        /// 出货量
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal OrderAmount { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Currency for TotalOrderAmount, kept separate from Currency.
        /// </summary>
        public string TotalCurrency { get; set; }

        /// <summary>
        /// 总销售额
        /// </summary>
        public decimal TotalOrderAmount { get; set; }
    }
}
