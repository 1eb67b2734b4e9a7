/*
 * Filter for the FBA inventory total report. It has a date range stored as strings with parsed
 * StartDate and EndDate views, which give DateTime.MinValue when text is missing or unreadable and
 * write year-month-day on set. It also has a store as a list or single value, a turnover type, and
 * export and price-display flags.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal
{
    public class InputDto: PageBaseModelRequest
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

        public List<string> StoreList { get; set; }

        public string Store { get; set; }

        public string InventoryTurnoverType { get; set; }

        public bool IsExport { get; set; }

        public bool IsShowPrice { get; set; }
    }
}
