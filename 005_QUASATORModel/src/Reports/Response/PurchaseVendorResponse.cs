/*
 * Holds a per-vendor quality row for the purchase vendor report: vendor ID and name, ordered,
 * stored, not-stored, bad, delayed and returned quantities with their rates, and the input date
 * range. Every field is a string, including RowNumber.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseVendorResponse
    {
        public string RowNumber { get; set; }
        public string VendorID { get; set; }
        public string VendorName { get; set; }
        public string Qty { get; set; }
        public string InstoreQty { get; set; }
        public string NotInstoreQty { get; set; }
        public string InstoreRate { get; set; }
        public string BadQty { get; set; }
        public string BadRate { get; set; }
        public string DelayQty { get; set; }
        public string DelayRate { get; set; }
        public string ReturnQty { get; set; }
        public string ReturnRate { get; set; }
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
    }
}
