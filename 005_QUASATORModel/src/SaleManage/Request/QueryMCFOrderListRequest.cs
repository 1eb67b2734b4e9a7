/*
 * Adds MCF order list filters to PageBaseModelRequest: a date range and period as strings, search
 * columns and words, a status, and IsHoldOrder, which reads false when unset.
 */
namespace QUASATOR.Model.SaleManage.Request
{
    public class QueryMCFOrderListRequest : PageBaseModelRequest
    {
        public string InputDateFrom { get; set; }
        public string Period { get; set; }
        public string InputDateTo { get; set; }
        public string SearchColumns { get; set; }
        public string SearchWords { get; set; }
        public string Status { get; set; }
        public bool IsHoldOrder { get; set; }
    }
}
