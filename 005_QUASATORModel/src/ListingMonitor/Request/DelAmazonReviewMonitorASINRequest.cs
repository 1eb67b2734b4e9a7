using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 批量删除ASIN去监控
    /// </summary>
    public class DelAmazonReviewMonitorASINRequest
    {
        /// <summary>
        /// 删除ID
        /// </summary>
        public List<int> list_ID = new List<int>();
        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UserID { get; set; }
    }
}
