using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.WebApi.Models.Request.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.App
{    
    /// <summary>
    /// 提供广告组的建议出价
    /// </summary>
    public class AppQueryAdGroupRecommendationsBidRequest : AppAdvertBaseRequest   
    {
        /// <summary>
        /// 广告活动ID
        /// </summary>
        [Required(ErrorMessage = "广告活动ID不能为空!")]
        public string campaignId { get; set; }

        /// <summary>
        /// 广告组ID
        /// </summary>
        [Required(ErrorMessage = "广告组ID不能为空!")]
        public string adGroupId { get; set; }
    }
}
