using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 返回实体
    /// </summary>
    public class QueryTimeAdjustmentRulesResponse : Amazon_AdTimeAdjustmentRules
    {
        /// <summary>
        /// sellerID
        /// </summary>
        public string SellerID { set; get; }

        /// <summary>
        /// 市场ID
        /// </summary>
        public string MarketplaceId { set; get; } 

        /// <summary>
        /// 时间策略详细活动信息
        /// </summary>
        public Amazon_AdTimeAdjustmentRulesDetail TimeRulesDetail { set; get; } 

        /// <summary>
        /// 广告调价规则详细
        /// </summary>
        public List<Amazon_AdAdjustmentRulesDetail> AdjustmentObjectList { set; get; } 
    }
}
