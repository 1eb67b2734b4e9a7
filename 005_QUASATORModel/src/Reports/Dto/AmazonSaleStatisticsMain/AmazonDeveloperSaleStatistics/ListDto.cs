/*
 * Holds one result row of developer sales: the row number, department, seller, quantity and the
 * sale amount in its own currency and converted to USD and RMB.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonDeveloperSaleStatistics
{
    public class ListDto
    {
        public int rows { get; set; }
        public string DeptCode { get; set; }
        public string SellerID { get; set; }
        public int SaleQty { get; set; }
        public decimal SaleMoney { get; set; }
        public string Currency { get; set; }
        public string CurrencySymbol { get; set; }
        public decimal USDSaleMoney { get; set; }
        public decimal RMBSaleMoney { get; set; }
    }
}
