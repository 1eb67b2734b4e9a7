/*
 * A text and value pair describing one order-state option.
 */
namespace QUASATOR.Model.PurchaseManage.Response
{
    public class OrderStateResponse
    {
        public string Text { get; set; }

        public string Value { get; set; }       
    }
}
