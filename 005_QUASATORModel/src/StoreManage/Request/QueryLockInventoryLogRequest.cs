/*
 * Paged query of the inventory lock log, filtered by product code and store.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryLockInventoryLogRequest : PageBaseModelRequest
    {
        public string ProductCode { get; set; }

        public string StoreID { get; set; }
    }
}
