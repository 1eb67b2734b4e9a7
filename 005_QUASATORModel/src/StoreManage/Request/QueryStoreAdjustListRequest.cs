/*
 * Paged query of stock adjustments by adjustment number, product code, store, input date range and
 * remark. The date bounds are strings rather than DateTime values.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStoreAdjustListRequest : PageBaseModelRequest
    {
        public string SANumber { get; set; }

        public string ProductCode { get; set; }

        public string Store { get; set; }

        public string InputDateFrom { get; set; }

        public string InputDateTo { get; set; }

        public string Remark { get; set; }
    }

}
