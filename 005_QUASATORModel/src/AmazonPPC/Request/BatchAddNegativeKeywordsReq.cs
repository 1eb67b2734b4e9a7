using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 新增否定关键词Req
    /// </summary>
    public class BatchAddNegativeKeywordsReq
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
        /// 广告组Id
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 关键词数据
        /// </summary>
        public List<AddNegativeKeywordsReq> KeyWords { get; set; }

        /// <summary>
        /// 操作平台 os ios android pc h5
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }

        /// <summary>
        /// Api类型
        /// </summary>
        public QUASATOR.Model.Enum.AmazonPPC.AdvertApiTypeEnum advertApiTypeEnum { get; set; } 
            = QUASATOR.Model.Enum.AmazonPPC.AdvertApiTypeEnum.negativeKeywords;
    }

    
    /// <summary>
    /// 添加否定关键词Req
    /// </summary>
    public class AddNegativeKeywordsReq
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// 匹配类型
        /// 广泛 词组 精确
        /// </summary>
        public string Matchtype { get; set; }
    }
}
