namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 广告日志Response
    /// </summary>
    public class QueryAdvertLogResponse:Amazon_AdLog
    {
        /// <summary>
        /// Portfolio
        /// </summary>
        public string PortfolioName { get; set; }

        /// <summary>
        /// Campagin/Target
        /// </summary>
        public string CampaginName { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string PredicateName { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }
               
        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 关键词(Group中的关键词)
        /// </summary>
        public string keywordText { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperateUser { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 计划策略名称
        /// </summary>
        public string RulesName { get; set; }

    }
}
