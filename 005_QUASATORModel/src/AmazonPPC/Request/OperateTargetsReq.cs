using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using System;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 关键词Req
    /// </summary>
	public class OperateTargetsReq
	{
        /// <summary>
        /// 操作类型
        /// </summary>
		public OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// profileId
        /// </summary>
		public string ProfileId { get; set; }

        /// <summary>
        /// 活动Id
        /// </summary>
		public string CampaignId { get; set; }

        /// <summary>
        /// Adgroup不为空时，要加入对应的Adgroup
        /// </summary>
		public string adGroupId { get; set; }

        /// <summary>
        /// 关键词Id
        /// </summary>
		public string keywordId { get; set; }

        /// <summary>
        /// 商品分组信息
        /// </summary>
        public TargetsReq Targets { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }

        /// <summary>
        /// Campaign data carried with a target operation; it may be null when only Targets is used.
        /// </summary>
        public CampaignReq campaignInfo { get; set; }


	}

	
}
