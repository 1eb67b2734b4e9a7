/*
 * Looks up the stock quantity of one product in one store, without paging.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryProductStoreQty
    {
        public string ProductCode { get; set; }
        public string StoreID { get; set; }
    }
}
