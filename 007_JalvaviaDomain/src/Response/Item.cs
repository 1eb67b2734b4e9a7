/*
 * Product details read for one order line (OrderLineItem.item); the weight value is a nullable
 * decimal, so an absent number stays null.
 */
using Newtonsoft.Json;

namespace Jalvavia.Domain.Response
{
    public class Item
    {
        public string productName { get; set; }

        public string sku { get; set; }

        public string imageUrl { get; set; }

        public Weight weight { get; set; }
    }

    public class Weight
    {
        public decimal? value { get; set; }
        public string unit { get; set; }
    }
}
