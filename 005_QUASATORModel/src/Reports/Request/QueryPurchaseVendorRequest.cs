/*
 * Paged vendor purchase request with only an input date range as strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class QueryPurchaseVendorRequest : PageBaseModelRequest
    {
        //  开始时间
        public string InputDateFrom { get; set; }

        //  结束时间
        public string InputDateTo { get; set; }
    }
}
