using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Inovice
{
    /// <summary>
    /// 获取发票客户收件地址
    /// </summary>
    public class QueryAmazonCustomerAddressRequest : BaseRequest
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [Required(ErrorMessage = "订单号不能为空!")]
        public string OrderID { get; set; }
    }
}
