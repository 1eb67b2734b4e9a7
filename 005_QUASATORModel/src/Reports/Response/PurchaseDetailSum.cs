/*
 * Holds the totals row for the purchase detail report: sums of the quantity columns and amounts in
 * both RMB and USD, all as strings.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseDetailSum
    {
        public string SumQty { get; set; }
        public string SumInstoreQty { get; set; }
        public string SumNotInstoreQty { get; set; }
        public string SumDelayQty { get; set; }
        public string SumAmtRMB { get; set; }
        public string SumAmtUSD { get; set; }
    }
}
