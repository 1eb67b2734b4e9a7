using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// Filtering can come from Ids text or SelectedRowKeys; both are optional.
    /// </summary>
    public class SelectAmazonListingFollowListRequest : PageBaseModelRequest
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
        /// 处理标记
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Single string, unlike the key list below; any splitting is left to the reader.
        /// </summary>
        public string Ids { get; set; }

        /// <summary>
        /// 选中数据
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
    }
}
