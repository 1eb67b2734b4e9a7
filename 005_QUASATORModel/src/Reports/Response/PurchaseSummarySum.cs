/*
 * Holds the totals row for the purchase summary report. Quantity-like sums appear once, while
 * every money sum appears twice, as an RMB figure and a USD figure. The RMB and USD columns must
 * be filled and read as matching pairs, and all values are strings that need parsing before use.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseSummarySum
    {
        public string SumTotalQty { get; set; }
        public string SumReleaseAmount { get; set; }
        public string SumReleaseGoodAmount { get; set; }
        public string SumReleaseBadAmount { get; set; }
        public string SumUnReleaseAmount { get; set; }
        public string SumReturnAmount { get; set; }
        public string SumTotalAmountRMB { get; set; }
        public string SumShippingFeeRMB { get; set; }
        public string SumTotalAmountGoodRMB { get; set; }
        public string SumTotalAmountBadRMB { get; set; }
        public string SumTotalAmountReturnRMB { get; set; }
        public string SumTotalAmountUSD { get; set; }
        public string SumShippingFeeUSD { get; set; }
        public string SumTotalAmountGoodUSD { get; set; }
        public string SumTotalAmountBadUSD { get; set; }
        public string SumTotalAmountReturnUSD { get; set; }
    }
}
