/*
 * Holds the total shipped quantity for one purchase date, as a decimal.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics
{
    public class SumDataDto
    {
        public string PurchaseDate { get; set; }

        /// <summary>
        /// 出货量
        /// </summary>
        public decimal SaleQty { get; set; }
    }
}
