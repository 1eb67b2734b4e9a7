/*
 * Paged query of the defective-stock log, filtered by product code and store.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryBadStoreLogRequest : PageBaseModelRequest
    {
        public string ProductCode { get; set; }

        public string StoreID { get; set; }
    }
}
