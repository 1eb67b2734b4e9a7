namespace QUASATOR.Model.AmazonPPC.APIEntity
{
    /// <summary>
    /// Portfolio create and update body. Field names are lower camel case to match the API's JSON.
    /// </summary>
    public class CreatePortfolios
    {
        /// <summary>
        /// 增加广告组合ID
        /// </summary>
        public string portfolioId { get; set; }
        /// <summary>
        /// 广告组合名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 预算
        /// </summary>
        public PortfoliosBudget budget { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
    }
    /// <summary>
    /// Portfolio budget. Policy, currency and dates are plain strings passed through as the API
    /// expects them.
    /// </summary>
    public class PortfoliosBudget
    {
        /// <summary>
        /// 预算金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 预算总额类型
        /// </summary>
        public string currencyCode { get; set; }
        /// <summary>
        /// 预算类型
        /// </summary>
        public string policy { get; set; }
        /// <summary>
        /// 预算开始时间
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        /// 预算结束时间
        /// </summary>
        public string endDate { get; set; }
    }
}
