/*
 * Batch delete request holding the integer IDs of the items to remove.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class DeletePreventFollowSellListNewRequest
    {
        public List<int> ItemID { get; set; }

    }
}
