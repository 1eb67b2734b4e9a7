/*
 * Holds a purchase report row grouped by PO number: ordered, stored and not-stored quantity and
 * amount as strings, with a currency.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportByPONumber
    {
        /// <summary>
        /// RowNumber is an int here, unlike the string RowNumber in the detail and summary
        /// responses.
        /// </summary>
        public int RowNumber { get; set; }
        public string PONumber { get; set; }

        public string Qty { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }

        public string InstoreQty { get; set; }
        public string InstoreAmt { get; set; }

        public string NotInstoreQty { get; set; }
        public string NotInstoreAmt { get; set; }
    }
}
