/*
 * Adds three string filters, MerchantSKU, ASIN and Title, to the members inherited from
 * PageBaseModelRequest.
 */
namespace QUASATOR.Model.SaleManage.Request
{
    public class GetChooseMCFSKURequest : PageBaseModelRequest
    {
        public string MerchantSKU { get; set; }
        public string ASIN { get; set; }
        public string Title { get; set; } 
    }
}
