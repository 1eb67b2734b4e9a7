/*
 * Holds the totals row for the vendor report: sums of the six quantity columns as strings, without
 * rates or dates.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseVendorSum
    {
        public string SumQty { get; set; }
        public string SumInstoreQty { get; set; }
        public string SumNotInstoreQty { get; set; }
        public string SumBadQty { get; set; }
        public string SumDelayQty { get; set; }
        public string SumReturnQty { get; set; }
    }
}
