using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// API新增\修改广告活动
    /// </summary>
    public class CreateCampaign
    {
        /// <summary>
        /// 广告组合ID
        /// </summary>
        public Nullable<long> portfolioId { get; set; }
        /// <summary>
        /// Left null when creating the campaign.
        /// </summary>
        public Nullable<long> campaignId { get; set; }
        /// <summary>
        /// 广告活动名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 广告产品类型, "sponsoredProducts" | "sponsoredBrands" (注:HSA广告类型此参数不生效,以targetingType参数为准,取"lookback")
        /// </summary>
        public string campaignType { get; set; }
        /// <summary>
        /// 广告投放类型,"manual" |"auto" (注:SB/HSA广告只支持manual; SP广告可选 manual 和 auto)
        /// </summary>
        public string targetingType { get; set; }
        /// <summary>
        /// 状态  有效值 enabled | paused | archive（注：新建广告活动，状态只能是暂停）
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 每日预算（HSA广告类型此参数不生效,以budget参数为准）
        /// </summary>
        public Nullable<decimal> dailyBudget { get; set; }
        /// <summary>
        /// 广告总预算 总预算=每日预算 × （广告的结束时间年月日 -（减）开始时间年月日）  (注:SB/HSA广告总预算起步额度为$100,即此参数值必须大于等于100)
        /// </summary>
        public Nullable<decimal> budget { get; set; }
        /// <summary>
        /// 广告开始时间.  格式：yyyyMMdd
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        /// 广告结束时间.  格式：yyyyMMdd
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// true(默认值，参数可不传)智能预算 false关闭智能预算(即以手工预算定义为准)
        /// </summary>
        public Nullable<bool> premiumBidAdjustment { get; set; }
        /// <summary>
        /// Bid strategy and placement adjustments. May be left null.
        /// </summary>
        public CampaignBidStrategy bidding { get; set; }
    }
    public class CampaignBidStrategy
    {
        /// <summary>
        /// 竞价策略   动态竞价–只降低：legacyForSales
        ///           动态竞价–提高和降低：autoForSales
        ///           自动竞价：autoForSales
        ///           固定竞价：manual
        /// </summary>
        public string strategy { get; set; }
        /// <summary>
        /// 数据类型   location投放位置全服、placementTop 搜索结果顶部（首页）、placementProductPage商品详情页
        /// </summary>
        public List<BidAdjustments> adjustments { get; set; }
    }
    /// <summary>
    /// One placement adjustment, a predicate key with a percentage.
    /// </summary>
    public class BidAdjustments
    {
        /// <summary>
        /// KEY值
        /// </summary>
        public string predicate { get; set; }
        /// <summary>
        /// 提高竞价的比例 	
        /// </summary>
        public decimal percentage { get; set; }
    }
}
