/*
 * Declares no members of its own, so it carries exactly the fields of Amazon_PreventFollowSellLog.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class AmazonPreventFollowSellLogResponse : Amazon_PreventFollowSellLog
    {
    }
}
