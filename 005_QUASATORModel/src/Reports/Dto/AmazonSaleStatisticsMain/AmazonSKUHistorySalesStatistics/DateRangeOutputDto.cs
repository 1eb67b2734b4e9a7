/*
 * Returns a date range for SKU history lookups, with a flag for whether history orders exist and a
 * tooltip.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics
{
    public class DateRangeOutputDto
    {
        public bool IsHasHistoryOrder { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ToolTip { get; set; }
    }
}
