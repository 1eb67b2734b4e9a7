/*
 * Query for the Amazon business report: paging and seller fields plus a custom time type, a list
 * of dates, and salesman, ASIN and title filters.
 */
using System.Collections.Generic;
using QUASATOR.Model.Enum;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    ///     查询亚马逊商业报告请求
    /// </summary>
    public class QueryAmazonBusinessReportRequest : PageBaseRequest
    {
        public DateTypeEnum CustomTimeType { get; set; }
        public List<System.DateTime> CustomTimeValue { get; set; }
        public string SalesMan { get; set; }
        public string Asin { get; set; }
        public string Title { get; set; }
    }
}
