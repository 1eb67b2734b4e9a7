namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 商品定位Response
    /// </summary>
    public class QueryTargetsResponse:ReportBaseResponse
    {
        /// <summary>
        /// campaignId
        /// </summary>
        public string campaignId { get; set; }

        /// <summary>
        /// adGroupId
        /// </summary>
        public string adGroupId { get; set; } 

        /// <summary>
        /// keywordId
        /// </summary>
        public string keywordId { get; set; }

        /// <summary>
        /// keywordText
        /// </summary>
        public string keywordText { get; set; }

        /// <summary>
        /// 针对定位
        /// </summary>
        public string TargetingType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 匹配类型
        /// </summary>
        public string matchType { get; set; }

        /// <summary>
        /// 出价
        /// </summary>
        public string bid { get; set; }

        /// <summary>
        /// 关键词类型
        /// </summary>
        public string KeyType { get; set; }

        /// <summary>
        /// 广告关键词类型
        /// </summary>
        public string adtype { get; set; }



    }
}
