using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// App添加关键词请求
    /// </summary>
    public class AppBatchAddKeywordsRequest : AppAdvertBaseRequest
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
        /// 关键字数据
        /// </summary>
        public List<AddKeywordsReq> KeyWords { get; set; }
    }
}
