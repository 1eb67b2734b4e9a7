/*
 * Paging request for inventory-adjustment queries: an input-date range as strings, plus columns
 * and words to search.
 */
namespace QUASATOR.Model.AmazonCompensationTool.Request
{
    public class QueryAmazonInventoryAdjustmentsRequest : PageBaseModelRequest
    {
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
        public string SearchColumns { get; set; }
        public string SearchWords { get; set; }
    }
}
