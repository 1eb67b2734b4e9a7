/*
 * Adds no fields, so every value it carries comes from the inherited base request.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class GetAmazonPreventFollowSellLogListRequest: PageBaseModelRequest
    {
      
    }
}
