/*
 * Extends Amazon_Add_New_Product with ASIN, MarketplaceName, SmallImageUrl and atitle strings.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class AmazonAddNewProductResponse : Amazon_Add_New_Product
    {
        public string ASIN { get; set; }
        public string MarketplaceName { get; set; }
        public string SmallImageUrl { get; set; }

        public string atitle { get; set; }
    }
}
