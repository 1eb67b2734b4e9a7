using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 打印发票参数
    /// </summary>
    public class OperatePrintInvoiceRequest : BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderID { get; set; }
        /// <summary>
        /// vat模板
        /// </summary>
        public bool IsVat { get; set; }
    }
}
