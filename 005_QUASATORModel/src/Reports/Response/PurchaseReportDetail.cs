/*
 * Holds one purchase report detail row for a PO and store: input date, user ID and name, and
 * ordered, stored and not-stored quantity and amount. Unlike the grouped rows, it has no Currency
 * field.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportDetail
    {
        public string PONumber { get; set; }
        public string StoreID { get; set; }

        public string InputDate { get; set; }

        public string InputUserID { get; set; }

        public string InputUserName { get; set; }
        

        public string Qty { get; set; }
        public string Amt { get; set; }

        public string InstoreQty { get; set; }
        public string InstoreAmt { get; set; }

        public string NotInstoreQty { get; set; }
        public string NotInstoreAmt { get; set; }
    }
}
