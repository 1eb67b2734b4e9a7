/*
 * Holds one seller's total shipped quantity as a decimal.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics
{
    /// <summary>
    /// 总出货量
    /// </summary>
    public class SellerTotalSumDto
    {
        public string SellerID { get; set; }

        public decimal SaleQty { get; set; }
    }
}
