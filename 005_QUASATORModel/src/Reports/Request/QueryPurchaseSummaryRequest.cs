/*
 * Paged purchase summary request by vendor over an input date range kept as strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class QueryPurchaseSummaryRequest : PageBaseModelRequest
    {
        //  供应商
        public string VendorID { get; set; }

        //  开始时间
        public string InputDateFrom { get; set; }

        //  结束时间
        public string InputDateTo { get; set; }
    }
}
