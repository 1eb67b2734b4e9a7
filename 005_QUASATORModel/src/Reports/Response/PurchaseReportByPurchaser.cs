/*
 * Holds a purchase report row grouped by purchaser: ordered, stored and not-stored quantity and
 * amount as strings, with a currency and an int RowNumber.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportByPurchaser
    {
        public int RowNumber { get; set; }
        public string Purchaser { get; set; }

        public string Qty { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }

        public string InstoreQty { get; set; }
        public string InstoreAmt { get; set; }

        public string NotInstoreQty { get; set; }
        public string NotInstoreAmt { get; set; }
    }
}
