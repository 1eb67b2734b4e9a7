/*
 * Adds a MarketplaceName string to the fields of Amazon_PreventFollowSellLogDtl.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class AmazonPreventFollowSellLogDtlResponse : Amazon_PreventFollowSellLogDtl
    {
        public string MarketplaceName { get; set; }
    }
}
