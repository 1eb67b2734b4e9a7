/*
 * Filters a list of abnormal follow-sell reminders by a search mode with keywords and by an input
 * date range.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class AmazonPreventFollowSellAbnormalRemindListRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchMode { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWords { get; set; }

        /// <summary>
        /// Both dates arrive as strings, so parsing them and handling empty values fall to the code
        /// that reads them.
        /// </summary>
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
    }
}
