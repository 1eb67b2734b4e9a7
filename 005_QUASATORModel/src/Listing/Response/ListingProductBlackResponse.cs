/*
 * Returns product title blacklist rows unchanged, adding no members of its own.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class ListingProductBlackResponse : ProductTitleBlackList
    {
    }
}
