/*
 * Holds one seller's shipped quantity of one product, plus the product's ProductCName.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics
{
    public class SellerProductSaleDto
    {
        public string SellerID { get; set; }

        public string ProductCode { get; set; }
        
        
        public decimal SaleQty { get; set; }

        public string ProductCName { get; set; }
    }
}
