/*
 * Adds no members, so the response shape is exactly Amazon_PreventFollowSellExcept.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
   public class Amazon_PreventFollowSellExceptResponse:Amazon_PreventFollowSellExcept
    {
    }
}
