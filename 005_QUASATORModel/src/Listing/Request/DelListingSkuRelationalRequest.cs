/*
 * Names the relation rows to delete by their row keys, which are passed as strings.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class DelListingSkuRelationalRequest : PageBaseModelRequest
    {
        public List<string> SelectedRowKeys { get; set; }
    }
}
