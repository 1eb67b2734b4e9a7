/*
 * A log detail row extended with update time, current offer count, image URL and title.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class Amazon_PreventFollowSellRemindResponse : Amazon_PreventFollowSellLogDtlNew
    {
        public DateTime UpdateTime { get; set; }

        public int curoffercount { get; set; }

        public string ImageUrl { get; set; }

        public string Title { get; set; }
    }
}
