/*
 * Shapes a search-by-UPC reply: SearchItemByUpcResponse holds a list of ItemsItem, each with
 * images, a price and category properties.
 */
namespace Jalvavia.Domain.Response.Items
{

    public class ImagesItem
    {
        public string url { get; set; }
    }

    public class Price
    {
        /// <summary>
        /// Amount is a string here, unlike Response.Price, so callers must parse it before doing
        /// arithmetic.
        /// </summary>
        public string amount { get; set; }
        public string currency { get; set; }
    }

    public class Properties
    {
        /// <summary>
        /// Categories are plain strings, kept in the order the reply lists them.
        /// </summary>
        public System.Collections.Generic.List<string> categories { get; set; }
    }

    public class ItemsItem
    {
        public string itemId { get; set; }
        public bool isMarketPlaceItem { get; set; }
        public System.Collections.Generic.List<ImagesItem> images { get; set; }
        public bool freeShipping { get; set; }
        public int offerCount { get; set; }
        public Price price { get; set; }
        public string description { get; set; }
        public string title { get; set; }
        public string brand { get; set; }
        public string productType { get; set; }
        public Properties properties { get; set; }
    }

    public class SearchItemByUpcResponse
    {
        public System.Collections.Generic.List<ItemsItem> items { get; set; }
    }

}
