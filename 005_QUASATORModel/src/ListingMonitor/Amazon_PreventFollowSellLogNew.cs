/*
 * Header row for one follow-sell run per company and marketplace, holding a total count, the
 * updater, the update, completion and last-read times, and a status as text.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    public class Amazon_PreventFollowSellLogNew
    {
        public int ID { get; set; }
        public int CompanyID { get; set; }
        public string MarketPlaceName { get; set; }
        public int TotalCount { get; set; }

        public DateTime UpdateTime { get; set; }

        public string Updater { get; set; }

        public DateTime CompleteTime { get; set; }

        public string Status { get; set; }

        public DateTime LastReadTime { get; set; }

        
    }
}
