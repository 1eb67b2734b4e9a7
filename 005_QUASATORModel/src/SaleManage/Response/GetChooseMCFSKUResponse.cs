/*
 * Lists one candidate MCF SKU; afnFulfillableQuantity is a string, so it needs parsing before any
 * arithmetic.
 */
namespace QUASATOR.Model.SaleManage.Response
{
    public class GetChooseMCFSKUResponse
    {
        public string SellerID { get; set; }
        public string Sku { get; set; }
        public string asin { get; set; }
        public string SmallImageUrl { get; set; }
        public string productName { get; set; }
        public string afnFulfillableQuantity { get; set; }

    }
}
