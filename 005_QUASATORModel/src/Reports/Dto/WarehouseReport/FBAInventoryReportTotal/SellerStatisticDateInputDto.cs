/*
 * Request carrying only a paged date range. OrderDateFrom and OrderDateTo are strings read as
 * DateTime through StartDate and EndDate, which give DateTime.MinValue for missing or unreadable
 * text and write year-month-day when set.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal
{
    public class SellerStatisticDateInputDto: PageBaseModelRequest
    {
        //开始时间
        public string OrderDateFrom { get; set; }

        //结束时间
        public string OrderDateTo { get; set; }

        public DateTime StartDate
        {
            get => (DateTime.TryParse(OrderDateFrom, out var t)) ? DateTime.Parse(OrderDateFrom) : DateTime.MinValue;
            set => OrderDateFrom = value.ToString("yyyy-MM-dd");
        }

        public DateTime EndDate
        {
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }
    }
}
