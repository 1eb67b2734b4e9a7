using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 亚马逊新品监控列表
    /// </summary>
    public class AmazonNewMonitorRequest : PageBaseModelRequest
    {
        /// <summary> 市场名称</summary>
        public List<string> MarketplaceNameList { get; set; }

       
        /// <summary>
        /// 分类
        /// </summary>
        public List<string> AmazonCategoryList { get; set; }

        /// <summary>
        ///上架人
        /// </summary>
        public List<string> InputUserIDList { get; set; }
    }
}
