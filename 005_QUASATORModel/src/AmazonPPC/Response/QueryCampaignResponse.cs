namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 返回活动实体
    /// </summary>
    public class QueryCampaignResponse: ReportBaseResponse
    {
        /// <summary>
        /// ID
        /// </summary>
        public string RecordID { set; get; }

        /// <summary>
        /// seller
        /// </summary>
        public string SellerID { set; get; }

        /// <summary>
        /// campaignId
        /// </summary>
        public string CampaignId { set; get; }

        /// <summary>
        /// campaginName
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public string CampaignType { set; get; }

        /// <summary>
        /// 针对定位
        /// </summary>
        public string TargetingType { set; get; }

        /// <summary>
        /// 状态
        /// </summary>
        public string State { set; get; }

        /// <summary>
        /// 投放状态
        /// </summary>
        public string ServingStatus { set; get; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDate { set; get; }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string EndDate { set; get; }

        /// <summary>
        /// 每日预算
        /// </summary>
        public string DailyBudget { set; get; }

        /// <summary>
        /// Id
        /// </summary>
        public string PortfolioId { set; get; }

        /// <summary>
        /// 组合名
        /// </summary>
        public string PortfolioName { set; get; }

        /// <summary>
        /// 竞价策略
        /// </summary>
        public string Strategy { set; get; }

        /// <summary>
        /// 日期
        /// </summary>
        public string ReportDate { set; get; }

    }
}
