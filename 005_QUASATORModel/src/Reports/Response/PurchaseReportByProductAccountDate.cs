/*
 * Holds a purchase report row grouped by product: code, ProductCName, quantity, amount and
 * currency as strings, with an int RowNumber.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportByProductAccountDate
    {
        public int RowNumber { get; set; }
        public string ProductCode { get; set; }
        public string ProductCName { get; set; }

        public string Qty { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }
    }
}
