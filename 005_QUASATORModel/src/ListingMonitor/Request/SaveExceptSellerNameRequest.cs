/*
 * Saves a list of seller names together with a list of integer IDs.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SaveExceptSellerNameRequest
    {
        public List<int> Ids { get; set; }

        public List<string> SellerName { get; set; }
    }
}
