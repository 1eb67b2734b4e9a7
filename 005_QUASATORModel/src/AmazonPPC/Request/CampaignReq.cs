using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Campaign信息
    /// </summary>
    public class CampaignReq
    {
        /// <summary>
        /// Portfolio名称
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// 广告活动编号
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告活动名
        /// </summary>
        public string CampaginName { get; set; }

        /// <summary>
        /// 针对定位
        /// </summary>
        public TargetingTypeEnum TargetingType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public StatusEnum State { get; set; }

        /// <summary>
        /// 每日预算
        /// </summary>
        public decimal? DailyBudget { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// 竞价策略
        /// </summary>
        public CampaignBidStrategyEnum Strategy { get; set; }

        /// <summary>
        /// 首页加价
        /// </summary>
        public decimal Percentagehome { get; set; }

        /// <summary>
        /// 商品加价
        /// </summary>
        public decimal Percentage { get; set; }

    }

   
}
