/*
 * Carries an app request to add negative targets to one ad group. The two Required attributes make
 * model validation reject a request that lacks a campaign id or an ad group id. The API type
 * defaults to negativeTargets unless the caller sets another value.
 */
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// App添加否定关键词请求类
    /// </summary>
    public class AppBatchAddNegativeProductRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 广告活动Id
        /// </summary>
        [Required(ErrorMessage = "广告活动id不能为空")]
        public string CampaignId { get; set; }

        /// <summary>
        /// 广告组Id
        /// </summary>
        [Required(ErrorMessage = "广告组id不能为空")]
        public string adGroupId { get; set; }

        /// <summary>
        /// 广告类型
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }

        /// <summary>
        /// Entries to negate; no attribute requires this list, so it may arrive null or empty.
        /// </summary>
        public List<string> QueryList { get; set; }

        /// <summary>
        /// 广告接口类型
        /// </summary>
        public AdvertApiTypeEnum advertApiTypeEnum { get; set; } = AdvertApiTypeEnum.negativeTargets;
    }
}
