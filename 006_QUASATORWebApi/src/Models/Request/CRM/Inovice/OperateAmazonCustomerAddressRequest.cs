using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Inovice
{
    /// <summary>
    /// 发票客户收件地址
    /// </summary>
    public class OperateAmazonCustomerAddressRequest : BaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [Required(ErrorMessage = "订单号不能为空!")]
        public string OrderID { get; set; }

        /// <summary>
        /// 客户地址
        /// </summary>
        public string CustomerAddress { get; set; }
    }
}
