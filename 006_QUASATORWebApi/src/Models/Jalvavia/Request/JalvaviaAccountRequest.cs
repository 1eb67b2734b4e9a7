using QUASATOR.WebApi.Models.Request;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Jalvavia.Request
{
    /// <summary>
    /// Account fields with length limits enforced by model validation; ClientSecret has no limit.
    /// </summary>
    public class JalvaviaAccountRequest: BaseRequest
    {
        /// <summary>
        /// 店铺ID:账户ID
        /// </summary>
       [MaxLength(30)]
        public string SellerID { get; set; }

        /// <summary>
        /// 销售区域名称
        /// </summary>
        [MaxLength(5)]
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 客户端ID
        /// </summary>
        [MaxLength(50)]
        public string ClientId { get; set; }

        /// <summary>
        /// 客户端秘钥
        /// </summary>
        public string ClientSecret { get; set; }

        /// <summary>
        /// 消息提供商ID
        /// </summary>
        [MaxLength(100)]
        public string ConsumerID { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        [MaxLength(100)]
        public string ChannelType { get; set; }

        /// <summary>
        /// 私匙
        /// </summary>
        [MaxLength(200)]
        public string PrivateKey { get; set; }


    }
}
