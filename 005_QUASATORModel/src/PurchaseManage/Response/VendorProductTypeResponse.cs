/*
 * A product-type lookup row with the same three string fields as the payment-mode row.
 */
namespace QUASATOR.Model.PurchaseManage.Response
{
    /// <summary>
    /// 产品类型
    /// </summary>
    public class VendorProductTypeResponse
    {
        public string Code { get; set; }
        public string Mode { get; set; }
        public string IsValid { get; set; }
    }
}
