namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 广告竞价日志Req
    /// </summary>
    public class QueryAdvertHistoryLogReq: AdvertPageBaseReq
    {
        /// <summary>
        /// 广告编码(活动，广告组，关键词)
        /// </summary>
        public string campaignId { get; set; }

        /// <summary>
        /// 广告编码(广告组，关键词)
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 实体类型(Campaign，Targeting，keyword)
        /// </summary>
        public string EntityType { get; set; }

        /// <summary>
        /// 调价类型（Budget，DefaultBid）
        /// </summary>
        public string ChangeType { get; set; }


    }
}
