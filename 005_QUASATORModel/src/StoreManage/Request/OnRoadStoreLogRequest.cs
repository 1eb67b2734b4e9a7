/*
 * Paged query of the in-transit stock log, filtered by product code and store.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class OnRoadStoreLogRequest : PageBaseModelRequest
    {
        public string ProductCode { get; set; }

        public string StoreID { get; set; }
    }
}
