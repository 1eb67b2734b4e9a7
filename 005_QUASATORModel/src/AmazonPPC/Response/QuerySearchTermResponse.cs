namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 搜索词
    /// </summary>
    public class QuerySearchTermResponse: ReportBaseResponse
    {
        /// <summary>
        /// campaignId
        /// </summary>
        public string CampaignId { set; get; }

        /// <summary>
        /// 活动名
        /// </summary>
        public string CampaignName { set; get; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public string CampaignType { set; get; }

        /// <summary>
        /// 组Id
        /// </summary>
        public string adGroupId { set; get; }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { set; get; }

        /// <summary>
        /// 关键词Id
        /// </summary>
        public string KeyID { set; get; }

        /// <summary>
        /// 关键词类型
        /// </summary>
        public string KeyType { set; get; }

        /// <summary>
        /// 广告引应的客户搜索查询
        /// </summary>
        public string Query { set; get; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string KeywordText { set; get; }

        /// <summary>
        /// 匹配类型
        /// </summary>
        public string MatchType { set; get; }

        /// <summary>
        /// 是否已添加到关键字列表
        /// </summary>
        public bool IsAddKeywords { set; get; } = false;

        /// <summary>
        /// 是否已添加到否定关键字列表
        /// </summary>
        public bool IsAddNegativeKeywords { set; get; } = false;

        /// <summary>
        /// 市场
        /// </summary>
        public string MarketplaceName { set; get; }


    }

}
