/*
 * Email reminder entry holding an address, a remark, who added it and when, the last review
 * reminder time and two int flags.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    public class EmailRemind
    {
        public int ID { get; set; }
        public string Email { get; set; }
        public string Remark { get; set; }
        public DateTime? InputDate { get; set; }

        public string InputUserID { get; set; }
        public DateTime? LastRemindReviewTime { get; set; }

        public int IsMySelf { get; set; }
        public int RemindType { get; set; }
    }
}
