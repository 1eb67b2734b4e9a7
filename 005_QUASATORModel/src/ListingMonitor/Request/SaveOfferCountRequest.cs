/*
 * Batch update payload: a list of OfferCount items, each pairing an ID with an offercount value.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SaveOfferCountRequest
    {
        public List<OfferCount> offers { get; set; }
    }
    public class OfferCount
    {
        public int ID { get; set; }
        public int offercount { get; set; }
    }
}
