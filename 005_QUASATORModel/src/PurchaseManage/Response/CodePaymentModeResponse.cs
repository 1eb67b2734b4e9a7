/*
 * A payment-mode lookup row: code, mode text, a validity flag and a day count, all held as
 * strings.
 */
namespace QUASATOR.Model.PurchaseManage.Response
{
    /// <summary>
    /// 付款方式
    /// </summary>
    public class CodePaymentModeResponse
    {
        public string Code { get; set; }
        public string Mode { get; set; }
        public string IsValid { get; set; }
        public string Days { get; set; }
    }
}
