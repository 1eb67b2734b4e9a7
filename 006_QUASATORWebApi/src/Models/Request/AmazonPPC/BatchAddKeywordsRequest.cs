using QUASATOR.WebApi.Models.Request.AmazonPPC;
using System.Collections.Generic;

using QUASATOR.Model.AmazonPPC;
using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{    
    /// <summary>
    /// 添加关键词
    /// </summary>
    public class BatchAddKeywordsRequest : AdvertBaseRequest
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
