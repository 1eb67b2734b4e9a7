/*
 * Adds a list of selected row keys, held as strings, and a user ID to PageBaseModelRequest.
 */
using System.Collections.Generic;
using QUASATOR.Model.Listing.Request;

namespace QUASATOR.Model.Listing
{
    public class DelAmazonListingChangePriceLogRequest : PageBaseModelRequest
    {
        public List<string> SelectedRowKeys { get; set; }

        public string UserID { get; set; }
    }
}
