namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// Name
    /// </summary>
    public class QueryPlacementsResponse: ReportBaseResponse
    {
        /// <summary>
        /// 活动Id
        /// </summary>
        public string CampaignId { set; get; }

        /// <summary>
        /// 活动Name
        /// </summary>
        public string CampaginName { set; get; }

        /// <summary>
        /// 竞价策略
        /// </summary>
        public string strategy { set; get; }

        /// <summary>
        /// 位置名
        /// </summary>
        public string predicate { set; get; }

        /// <summary>
        /// 加价
        /// </summary>
        public string percentage { set; get; }


    }
}
