/*
 * A currency code plus a double amount, used by ItemResponseItem.price.
 */
namespace Jalvavia.Domain.Response
{
   public class Price
    {
        public string currency { get; set; }
        public double amount { get; set; }
    }
}
