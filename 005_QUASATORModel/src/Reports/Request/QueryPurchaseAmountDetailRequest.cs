/*
 * Paged request for purchase amount details by product code and purchase currency over a date
 * range kept as strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class QueryPurchaseAmountDetailRequest : PageBaseModelRequest
    {
        //  产品编码
        public string ProductCode { get; set; }

        //  采购币种
        public string Currency { get; set; }

        //  开始时间
        public string DateFrom { get; set; }

        //  结束时间
        public string DateTo { get; set; }
    }
}
