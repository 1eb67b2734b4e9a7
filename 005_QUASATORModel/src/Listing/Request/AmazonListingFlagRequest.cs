/*
 * Carries one integer flag value and the row keys it applies to, alongside the fields inherited
 * from the base request.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class AmazonListingFlagRequest : PageBaseModelRequest
    {
        public int Flagged { get; set; }

        public List<string> SelectedRowKeys { get; set; }
    }
}
