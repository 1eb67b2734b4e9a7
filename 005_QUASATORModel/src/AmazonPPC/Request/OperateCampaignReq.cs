using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// Campaign主单元
    /// </summary>
    public class OperateCampaignReq
    {
        /// <summary>
        /// 配置文件Id
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// seller
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 活动类型
        /// </summary>
        public CampaignTypeEnum campaignType { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// CampaignId
        /// </summary>
        public List<BindCampaignReq> campaignIdList { get; set; }

        /// <summary>
        /// campaign信息
        /// </summary>
        public CampaignReq campaignInfo { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }
}
