/*
 * Carries an order ID and a review ID as two plain strings.
 */
namespace QUASATOR.Model.SaleManage.Request
{
    public class GetAmazonOrderInfoRequest
    {
        public string OrderID { get; set; }
        public string ReviewID { get; set; }
    }
}
