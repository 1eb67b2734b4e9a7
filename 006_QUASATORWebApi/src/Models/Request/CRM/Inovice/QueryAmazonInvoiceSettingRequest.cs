using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Inovice
{
    /// <summary>
    /// QueryAmazonInvoiceSetting
    /// </summary>
    public class QueryAmazonInvoiceSettingRequest : BaseRequest
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        [Required(ErrorMessage = "店铺不能为空!")]
        public string SellerID { get; set; }
    }
}
