/*
 * Holds one seller SKU's shipped quantity for a purchase date, with the date kept as text.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics
{
    public class SellerSKUDataDto
    {
        public string SellerID { get; set; }
        public string SellerSKU { get; set; }
        public string PurchaseDate { get; set; }

        /// <summary>
        /// 出货量
        /// </summary>
        public int SaleQty { get; set; }
    }
}
