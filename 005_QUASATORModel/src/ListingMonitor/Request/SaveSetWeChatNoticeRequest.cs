/*
 * Reminder settings for a set of IDs: WeChat user IDs, start time, end time and interval, all held
 * as strings.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SaveSetWeChatNoticeRequest
    {
        public List<int> Ids { get; set; }
        public List<string> WeChatUserIDList { get; set; }
        public string RemindStartTime { get; set; }

        public string RemindEndTime { get; set; }

        public string RemindInterval { get; set; }
    }
}
