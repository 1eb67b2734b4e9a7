/*
 * Paged request for one vendor's purchase details over an input date range kept as strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class QueryPurchaseVendorDetailRequest : PageBaseModelRequest
    {
        //  开始时间
        public string InputDateFrom { get; set; }

        //  结束时间
        public string InputDateTo { get; set; }

        //  供应商
        public string VendorID { get; set; }
    }
}
