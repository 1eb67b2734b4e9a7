/*
 * Holds a purchase report row grouped by vendor: vendor ID and name, plus ordered, stored and
 * not-stored quantities and amounts as strings, with a currency.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportByVendor
    {
        public int RowNumber { get; set; }
        public string VendorID { get; set; }
        public string VendorName { get; set; }

        public string Qty { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }

        public string InstoreQty { get; set; }
        public string InstoreAmt { get; set; }

        public string NotInstoreQty { get; set; }
        public string NotInstoreAmt { get; set; }
    }
}
