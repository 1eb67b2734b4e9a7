using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 批量增加否定关键词 请求实体
    /// </summary>
    public class BatchAddNegativeKeywordsRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 广告类型
        /// </summary>
        public AdvertApiTypeEnum advertApiTypeEnum { get; set; } = AdvertApiTypeEnum.negativeKeywords;

        /// <summary>
        /// 广告活动id（sd）
        /// </summary>
        [Required(ErrorMessage = "广告活动id不能为空")]
        public string CampaignId { get; set; }
        /// <summary>
        /// 广告组id
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 广告组 否定关键字 列表
        /// </summary>
        public List<AddNegativeKeywordsReq> KeyWords { get; set; }
    }

    /// <summary>
    /// 批量增加否定关键词 请求实体
    /// </summary>
    public class AppBatchAddNegativeKeywordsRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 广告类型
        /// </summary>
        public AdvertApiTypeEnum advertApiTypeEnum { get; set; } = AdvertApiTypeEnum.negativeKeywords;

        /// <summary>
        /// 广告活动id（sd）
        /// </summary>
        [Required(ErrorMessage = "广告活动id不能为空")]
        public string CampaignId { get; set; }
        /// <summary>
        /// 广告组id
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 广告组 否定关键字 列表
        /// </summary>
        public List<AddNegativeKeywordsReq> KeyWords { get; set; }
    }
}
