using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 删除
    /// </summary>
    public class DelCategoryMonitoringRequest
    {
        /// <summary>
        /// 唯一标识ID
        /// </summary>
        public List<string> RecordID { get; set; }
    }
}
