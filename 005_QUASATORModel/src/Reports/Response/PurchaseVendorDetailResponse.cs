/*
 * Holds a per-product vendor quality row: ordered, stored, not-stored, bad, delayed and returned
 * quantities with their rates, plus the input date range. It matches PurchaseVendorResponse except
 * that ProductCode replaces the vendor ID and name.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseVendorDetailResponse
    {
        public string RowNumber { get; set; }
        public string ProductCode { get; set; }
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
