using QUASATOR.Model.Enum;
using System;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 购物车竞价调整Req
    /// </summary>
    public class OperatePlacementsReq
    {
        /// <summary>
        /// 位置 searchbtm或productpg
        /// </summary> 
        public string predicate { get; set; }

        /// <summary>
        /// 加价
        /// </summary>
        public string percentage { get; set; }

        /// <summary>
        /// 配置文件Id
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// campaignType取strategy，SponsoredDisplay取自定义广告Id
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public Enum.AmazonPPC.OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }
}
