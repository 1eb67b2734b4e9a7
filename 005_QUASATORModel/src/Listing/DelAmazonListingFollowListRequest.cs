/*
 * Has the same shape as the change-price delete request: selected string row keys plus a user ID.
 */
using System.Collections.Generic;
using QUASATOR.Model.Listing.Request;

namespace QUASATOR.Model.Listing
{
    public class DelAmazonListingFollowListRequest : PageBaseModelRequest
    {
        public List<string> SelectedRowKeys { get; set; }

        public string UserID { get; set; }
    }
}
