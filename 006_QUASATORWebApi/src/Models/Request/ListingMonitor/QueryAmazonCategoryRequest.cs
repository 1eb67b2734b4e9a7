using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.ListingMonitor
{
    /// <summary>
    /// QueryAmazonCategory  
    /// </summary>
    public class QueryAmazonCategoryRequest : BaseRequest
    { 
        /// <summary>
        /// 市场列表
        /// </summary>
        public List<string> MarketplaceNameList { get; set; } 
    }
}
