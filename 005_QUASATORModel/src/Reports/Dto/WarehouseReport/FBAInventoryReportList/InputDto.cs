/*
 * Filter for the FBA inventory list report. Dates are kept as the OrderDateFrom and OrderDateTo
 * strings. StartDate and EndDate are parsed DateTime views that fall back to DateTime.MinValue and
 * write year-month-day on set. Store and lister each have both a list field and a single-value
 * field. SearchType with SearchContent and the ASIN, SKU and FNSKU fields add text filters.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportList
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

        public List<string> ListerList { get; set; }

        public string Lister { get; set; }

        public string SearchType { get; set; }

        public string SearchContent { get; set; }

        public string ASIN { get; set; }

        public string SKU { get; set; }

        public string FNSKU { get; set; }

        public bool IsExport { get; set; }

        public bool IsShowPrice { get; set; }
    }
}
