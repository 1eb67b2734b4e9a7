/*
 * Filters a follow-sell list by search mode and keyword, and carries the selected row keys for
 * actions on the chosen rows.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class AmazonPreventFollowSellListRequest : PageBaseModelRequest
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
        /// 选中数据
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
    }
}
