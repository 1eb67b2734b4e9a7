/*
 * Filter for the product-problem report. The date range is held as strings and exposed as DateTime
 * through StartDate and EndDate, which parse on read and write year-month-day on set.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.CRMReports.ProductProblem
{
    public class InputDto : PageBaseModelRequest
    {
        //开始时间
        public string OrderDateFrom { get; set; }

        //结束时间
        public string OrderDateTo { get; set; }

        public DateTime StartDate
        {
            // A missing or unparseable OrderDateFrom yields DateTime.MinValue rather than
            // throwing.
            get => (DateTime.TryParse(OrderDateFrom, out var t)) ? DateTime.Parse(OrderDateFrom) : DateTime.MinValue;
            set => OrderDateFrom = value.ToString("yyyy-MM-dd");
        }

        public DateTime EndDate
        {
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }
        public string ASIN { get; set; }

        public string SKU { get; set; }

        public string ProblemType { get; set; }

        public string Remark { get; set; }

        public string ParentProductCode { get; set; }

        public bool IsExport { get; set; }
    }
}
