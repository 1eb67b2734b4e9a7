/*
 * Filters the paged receivable report by an order date range, a date type and a settlement id, all
 * passed as strings.
 */
using QUASATOR.WebApi.Models.Request;
 
namespace QUASATOR.WebApi.Models.Request.Reports
{
    /// <summary>
    /// 亚马逊账单应收账款报表
    /// </summary>
    public class QueryAmazonReceivableReportRequest : PageBaseRequest
    {
        public string OrderStartDate { get; set; }
        public string OrderEndDate { get; set; }
        /// <summary>
        /// Plain string; this class does not constrain its values.
        /// </summary>
        public string DateType { get; set; }
        /// <summary>
        /// 过账期次
        /// </summary>
        public string settlementid { get; set; }
        public QueryAmazonReceivableReportRequest() { }
    } 
}
