/*
 * Carries edited rows as untyped objects, so only the code that reads them fixes their shape.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class GetAmazonPreventFollowSellListRequest
    {
        public List<object> editChangeRows { get; set; }
    }
}
