namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Campaign
    /// </summary>
    public class BindCampaignReq
    {
        /// <summary>
        /// Id
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// 活动Id
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 活动名字
        /// </summary>
        public string CampaignName { get; set; }

        /// <summary>
        /// 老组合Id
        /// </summary>
        public string OldPortfolioId { get; set; }

        /// <summary>
        /// 老组合名字
        /// </summary>
        public string OldPortfolioInName { get; set; }


    }
}
