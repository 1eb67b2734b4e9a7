/*
 * Adds Asin1 and MarketplaceName strings to every field of Amazon_InventoryLoader.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class AmazonInventoryLoaderResponse : Amazon_InventoryLoader
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin1 { get; set; }

        public string MarketplaceName { get; set; }

    }
}
