/*
 * Holds the filter for a sales statistics list and the row type ListDto that it returns. The
 * string date fields are the stored values, and StartTime and EndTime are views over them. A view
 * parses on read, giving DateTime.MinValue when the text is absent or unreadable, and formats as
 * year-month-day on write. ListerList and OrderStatusList carry multi-value filter entries.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonUserSaleStatistics
{
    public class InputDto : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }

        public string OrderDateTo { get; set; }

        public DateTime StartTime
        {
            get => (DateTime.TryParse(OrderDateFrom, out var t)) ? DateTime.Parse(OrderDateFrom) : DateTime.MinValue;
            // Writing StartTime overwrites OrderDateFrom, and any time of day is lost.
            set => OrderDateFrom = value.ToString("yyyy-MM-dd");
        }

        public DateTime EndTime
        {
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }

        public List<string> ListerList { get; set; }

        public List<string> OrderStatusList { get; set; }
    }

    public class ListDto
    {
        public int rows { get; set; }

        public string SmallImageUrl { get; set; }

        public string Lister { get; set; }

        public string SellerID { get; set; }

        public string SellerSKU { get; set; }

        public int SaleQty { get; set; }

        public decimal SaleMoney { get; set; }

        public string Currency { get; set; }

        public string CurrencySymbol { get; set; }

        public decimal USDSaleMoney { get; set; }

        public decimal RMBSaleMoney { get; set; }

        public string MarketPlaceName { get; set; }

        public string ASIN { get; set; }

        public string url
        {
            get => $@"'http://www.{MarketPlaceName}/gp/product/{ASIN}";
            // Ignores assignment, so the value cannot drift from MarketPlaceName and ASIN.
            set { }
        }
    }
}
