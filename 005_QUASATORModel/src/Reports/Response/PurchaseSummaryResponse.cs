/*
 * Holds one purchase summary row per PO: input, expected and last release dates, vendor, purchaser
 * and store, total quantity, released good, bad, unreleased and returned figures, release rate,
 * totals with shipping fee, currency, RMB cost, remark and a fax flag.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseSummaryResponse
    {
        public string RowNumber { get; set; }
        public string PONumber { get; set; }
        public string InputDate { get; set; }
        public string ExpectDate { get; set; }
        public string LastReleaseDate { get; set; }
        public string VendorName { get; set; }
        public string Purchaser { get; set; }
        public string StoreCode { get; set; }
        public string TotalQty { get; set; }
        public string ReleaseAmount { get; set; }
        public string ReleaseGoodAmount { get; set; }
        public string ReleaseBadAmount { get; set; }
        public string UnReleaseAmount { get; set; }
        public string ReturnAmount { get; set; }
        public string ReleaseRate { get; set; }
        public string TotalAmount { get; set; }
        public string ShippingFee { get; set; }
        public string TotalAmountGood { get; set; }
        public string TotalAmountBad { get; set; }
        public string TotalAmountReturn { get; set; }
        public string Currency { get; set; }
        public string TotalCostRMB { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// IsContainFax is a string rather than a bool, so whoever fills it decides which spellings
        /// mean yes and no.
        /// </summary>
        public string IsContainFax { get; set; }
    }
}
