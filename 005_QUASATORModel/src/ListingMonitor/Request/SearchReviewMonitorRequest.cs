using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// Paged search over monitored reviews; string filters are free text and may be empty.
    /// </summary>
    public class SearchReviewMonitorRequest : PageBaseModelRequest
    {
        /// <summary>
        /// Company whose monitored reviews are searched.
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// Listing
        /// </summary>
        public string ASIN { get; set; }
        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string Category { get; set; }


        /// <summary>
        /// 添加人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 评论时间 - 开始时间
        /// </summary>
        public string txtReviewDateFrom { get; set; }
        /// <summary>
        /// 评论时间 - 结束时间
        /// </summary>
        public string txtReviewDateTo { get; set; }
        /// <summary>
        /// 选择评论星级
        /// </summary>
        public List<string> StarList { get; set; }
        /// <summary>
        /// Lister
        /// </summary>
        public string Lister { get; set; }
    }
}
