/*
 * Holds a purchase report row grouped by product over an input date range: ordered, stored and
 * not-stored quantity and amount with currency. DateFrom and DateTo are strings.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportByProductInputDate
    {
        public int RowNumber { get; set; }
        public string ProductCode { get; set; }
        public string ProductCName { get; set; }

        public string Qty { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }

        public string InstoreQty { get; set; }
        public string InstoreAmt { get; set; }

        public string NotInstoreQty { get; set; }
        public string NotInstoreAmt { get; set; }

        public string DateFrom { get; set; }
        public string DateTo { get; set; }
    }
}
