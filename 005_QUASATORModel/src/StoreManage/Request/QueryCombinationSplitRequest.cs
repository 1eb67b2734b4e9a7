/*
 * Paged query of combination and split records by CS number, product code, and outbound and
 * inbound store.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryCombinationSplitRequest : PageBaseModelRequest
    {
        public string CSNumber { get; set; }

        public string ProductCode { get; set; }

        public string OutStoreID { get; set; }

        public string InStoreID { get; set; }
    }
}
