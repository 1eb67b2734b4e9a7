/*
 * Paged request with DateType and Dimension as plain strings and a date range kept as unparsed
 * strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class QueryPurchaseAmountRequest : PageBaseModelRequest
    {
        //  日期类型
        public string DateType { get; set; }

        //  维度
        public string Dimension { get; set; }

        //  开始时间
        public string DateFrom { get; set; }

        //  结束时间
        public string DateTo { get; set; }
    }
}
