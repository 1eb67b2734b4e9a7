using System.Collections.Generic;

// 必须加载以下命名空间
using QUASATOR.Model;
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// Total is the full count, which can exceed List.Count when the results are paged; ScreenList
    /// maps an integer key to a display name.
    /// </summary>
    public class MailDataListResponse<T>
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 是否打开收信箱界面 true打开,false 不打开
        /// </summary>
        public bool IsOpenInbox { get; set; }
        /// <summary>
        /// 能查看的王国
        /// </summary>
        public Dictionary<int, string> ScreenList { get; set; }
        /// <summary>
        /// 数据源
        /// </summary>
        public List<T> List { get; set; }
    }
}
