/*
 * Filter for the local inventory total report. It has a string date range with parsed StartDate
 * and EndDate views, which give DateTime.MinValue on missing or unreadable text and write
 * year-month-day on set, plus a store as a list or single value and IsExport.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport
{
    public class InputDto : PageBaseModelRequest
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

        //  Amazon 账号列表
        public List<string> StoreList { get; set; }

        public string Store { get; set; }

        public bool IsExport { get; set; }
    }
}
