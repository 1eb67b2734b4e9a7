using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 新增否定商品
    /// </summary>
    public class BatchAddNegativeProductReq
    {
        /// <summary>
        /// ProfileId
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// CampaignId
        /// </summary>
        public string CampaignId { get; set; }

        /// <summary>
        /// CampaignType 活动类型
        /// SPONSOR搜索词
        /// SD商品推广
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }

        /// <summary>
        /// Adgroup不为空时，要加入对应的Adgroup
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// query列表
        /// </summary>
        public List<string> QueryList { get; set; }

        /// <summary>
        /// 操作平台 os ios android pc h5
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }

        /// <summary>
        /// Api类型
        /// </summary>
        public QUASATOR.Model.Enum.AmazonPPC.AdvertApiTypeEnum advertApiTypeEnum { get; set; } 
            = QUASATOR.Model.Enum.AmazonPPC.AdvertApiTypeEnum.negativeTargets;

    }
}
