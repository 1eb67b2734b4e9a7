using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 批量添加Req
    /// </summary>
    public class BatchAddKeywordsReq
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
        public List<AddKeywordsReq> KeyWords { get; set; }

        /// <summary>
        /// 操作平台
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }

    /// <summary>
    /// 批量添加关键词Req
    /// </summary>
    public class AddKeywordsReq
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// 匹配类型
        /// </summary>
        public List<string> MatchtypeList { get; set; }

        /// <summary>
        /// 竞价
        /// </summary>
        public string Bid { get; set; }
    }
}
