/*
 * Holds the item identifiers for a seller SKU, plus the price-update reply, which is wrapped under
 * an ItemPriceResponse key.
 */
namespace Jalvavia.Domain.Response
{
    public class ItemInfo
    {
        public string Wpid { get; set; }

        public string Upc { get; set; }

        public string Gtin { get; set; }

        public string SellerID { get; set; }

        public string Sku { get; set; }
    }

    public class ItemPriceResponse
    {
        /// <summary>
        /// The attribute maps the JSON key ItemPriceResponse onto the ItemPrice property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ItemPriceResponse")]
        public ItemPrice ItemPrice { get; set; }
    }


    public class ItemPrice
    {
        public string mart { get; set; }
        public string message { get; set; }
        public string sku { get; set; }
    }
}
