using SqlSugar;

namespace QUASATOR.Model.AmazonPPC.Response
{
	/// <summary>
	/// Detail row plus display names from the joined tables; RuleName and RuleType sit beside the
	/// inherited Name and are separate properties.
	/// </summary>
	public class QueryTimeAdAdjustmentRulesDetailListResponse: Amazon_AdAdjustmentRulesDetail
	{
        /// <summary>
        /// 策略名字或计划名字或商单单元或商品竞价
        /// </summary>
        public string RuleName { set; get; }

        /// <summary>
        /// 策略类型
        /// </summary>
        public string RuleType { set; get; }

        /// <summary>
        /// 广告组合名
        /// </summary>
        public string PortfolioName { set; get; }

        /// <summary>
        /// 广告活动名
        /// </summary>
		public string CampaignName { set; get; }


        /// <summary>
        /// 广告组名字
        /// </summary>
        public string GroupName { set; get; }

        /// <summary>
        /// 商品sku
        /// </summary>
        public string SKU { set; get; }


        /// <summary>
        /// 竞价关键词
        /// </summary>
        public string KeywordText { set; get; }
    }
}
