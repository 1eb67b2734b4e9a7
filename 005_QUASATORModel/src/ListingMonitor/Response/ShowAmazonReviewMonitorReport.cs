using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 查看评论详情返回的结果
    /// </summary>
    public class ShowAmazonReviewMonitorReport
    {
        /// <summary>
        /// 评论日期
        /// </summary>
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 评分
        /// </summary>
        public int Ratings { get; set; }
    }
}
