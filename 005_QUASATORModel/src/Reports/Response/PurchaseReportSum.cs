/*
 * Holds the totals for the purchase reports: ordered, stored and not-stored quantity sums. Each
 * amount appears twice, once in RMB and once in USD, and all values are strings.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseReportSum
    {
        public string SumQty { get; set; }
        public string SumAmtRMB { get; set; }
        public string SumAmtUSD { get; set; }

        public string SumInstoreQty { get; set; }
        public string SumInstoreAmtRMB { get; set; }
        public string SumInstoreAmtUSD { get; set; }

        public string SumNotInstoreQty { get; set; }
        public string SumNotInstoreAmtRMB { get; set; }
        public string SumNotInstoreAmtUSD { get; set; }
    }
}
