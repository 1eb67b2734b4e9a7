/*
 * Asks for listing data of the chosen type to be refreshed for the given listers and record ids.
 */
using QUASATOR.Model.Enum;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.ListingMonitor
{
    /// <summary>
    /// 抓取客户listing
    /// </summary>
    public class AmazonListingMonitorlisterRequest : BaseRequest
    {
        /// <summary>
        /// Lister keys; no attribute requires this list, so it may be null.
        /// </summary>
        public List<string> listers { get; set; }
        /// <summary>
        /// 需要更新的数据类型
        /// </summary>
        public ListingMonitorType DataType { get; set; }
        /// <summary>
        /// 数据ID
        /// </summary>
        public List<int> list_ID { get; set; }
    }
}
