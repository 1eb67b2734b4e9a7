using QUASATOR.WebApi.Models.Request.AmazonPPC;

using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.App
{ 
    /// <summary>
    /// 查询关键词竞价推荐请求实体类
    /// </summary>
    public class AppQueryTargetsRecommendationsBidRequest : AppAdvertBaseRequest  
    {
        /// <summary>
        /// 广告活动id
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string campaignId { get; set; }
        /// <summary>
        /// 关键字id
        /// </summary>
        [Required(ErrorMessage = "关键字ID不能为空!")]
        public string keywordId { get; set; }
    }
}
