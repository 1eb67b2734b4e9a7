/*
 * Defines the per-item and per-error shapes read from an all-items reply; both are plain property
 * bags with no logic, nesting Price, VariantGroupInfo and ErrorIdentifiers.
 */
namespace Jalvavia.Domain.Response
{
    /// <summary>
    /// One item of AllItemsResponse.ItemResponse; the lowercase names match the JSON directly.
    /// </summary>
    public class ItemResponseItem
    {
        public string mart { get; set; }
        public string sku { get; set; }
        public string wpid { get; set; }
        public string upc { get; set; }
        public string gtin { get; set; }
        public string productName { get; set; }
        public string shelf { get; set; }
        public string productType { get; set; }
        /// <summary>
        /// Resolves to Response.Price, whose amount is a double, not to the Price in
        /// Response.Items, whose amount is a string.
        /// </summary>
        public Price price { get; set; }
        public string publishedStatus { get; set; }
        public string lifecycleStatus { get; set; }
        /// <summary>
        /// The group id is a plain string; the nested variantGroupInfo carries the grouping
        /// attributes and the primary flags.
        /// </summary>
        public string variantGroupId { get; set; }
        public VariantGroupInfo variantGroupInfo { get; set; }
    }

    /// <summary>
    /// One error entry of AllItemsResponse.error.
    /// </summary>
    public class ErrorResponse
    {
        public string code { get; set; }
        public string field { get; set; }
        public string description { get; set; }
        public string info { get; set; }
        public string severity { get; set; }
        public string category { get; set; }
        public ErrorIdentifiers errorIdentifiers { get; set; }
    }
}
