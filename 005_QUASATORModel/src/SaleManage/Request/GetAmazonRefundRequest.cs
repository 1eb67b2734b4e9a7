/*
 * Carries a key value, a state and an order ID, all strings.
 */
namespace QUASATOR.Model.SaleManage.Request
{
    public class GetAmazonRefundRequest
    {
        public string KeyValue { get; set; }
        public string State { get; set; }
        public string OrderID { get; set; }
    }
}
