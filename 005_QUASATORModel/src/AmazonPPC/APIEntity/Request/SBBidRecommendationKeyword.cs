namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// SB关键词竞价建议接口专用
    /// </summary>
    public class SBBidRecommendationKeyword
    {
        /// <summary>
        /// 匹配方式，有效值为 exact,phrase,broad
        /// </summary>
        public string matchType { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string keywordText { get; set; }
    }
}
