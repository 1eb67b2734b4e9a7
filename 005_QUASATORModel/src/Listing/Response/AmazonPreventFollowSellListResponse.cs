/*
 * Extends Amazon_PreventFollowSellList with MarketplaceName and FulfillmentChannel strings.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class AmazonPreventFollowSellListResponse : Amazon_PreventFollowSellList
    {
        public string MarketplaceName { get; set; }
        public string FulfillmentChannel { get; set; }
    }
}
