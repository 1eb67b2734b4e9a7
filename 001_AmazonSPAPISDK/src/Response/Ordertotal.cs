/*
 * Keeps both currency code and Amount as strings; nothing here parses the amount.
 */
namespace AmazonSPAPISDK.Response
{
    public class Ordertotal
    {
        public string CurrencyCode { get; set; }
        public string Amount { get; set; }
    }
}
