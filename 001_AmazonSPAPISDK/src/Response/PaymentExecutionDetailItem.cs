/*
 * Pairs a Money payment amount with the payment method name.
 */
namespace AmazonSPAPISDK.Response
{
    public class PaymentExecutionDetailItem
    {
        public Money Payment { get; set; }
        public string PaymentMethod {get; set; }
    }
}
