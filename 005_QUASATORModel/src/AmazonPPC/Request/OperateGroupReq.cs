using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using System;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 組合Req
    /// </summary>
    public class OperateGroupReq
    {
        /// <summary>
        /// 配置文件Id
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        public string PortfolioId { get; set; }

        /// <summary>
        /// CampaignId
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public CampaignTypeEnum campaignType { get; set; }

        /// <summary>
        /// 配置类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 广告组
        /// </summary>
        public AdGroupsReq adGroupInfo { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }
}
