/*
 * Adds no members, so it carries only the fields inherited from the base request.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class FlagRequest : PageBaseModelRequest
    {

    }
}
