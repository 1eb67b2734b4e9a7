/*
 * Extends the paging request with an order date range kept as unparsed strings, an order type, and
 * a string-coded first-sale time type.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class GenerateOrderManuallyRequest : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }
        public string OrderDateTo { get; set; }

        public string OrderType { get; set; }

        /// <summary>
        /// 最早出单时间类型 1(第一次出单)  2(第一次FBA出单)
        /// </summary>
        public string dropTimeType { get; set; }
    }
}
