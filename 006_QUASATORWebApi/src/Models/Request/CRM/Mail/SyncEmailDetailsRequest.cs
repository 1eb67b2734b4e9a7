using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 获取邮件详情
    /// </summary>
    public class SyncEmailDetailsRequest : BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        [Required(ErrorMessage = "店铺不能为空!")]
        public string SellerID { get; set; }

        /// <summary>
        /// 邮件唯一ID
        /// </summary>
        public List<string> MailUids { get; set; }
    }
}
