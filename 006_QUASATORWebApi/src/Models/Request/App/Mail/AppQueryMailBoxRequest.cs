using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.App.Mail
{
    /// <summary>
    /// 邮箱存档 和 得到自定义目录列表
    /// </summary>
    public class AppQueryMailBoxRequest : AppBaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
    }
}
