/*
 * Carries the filter for an order detail list and the shape of each returned order row. Order
 * dates are stored as strings; StartTime and EndTime parse them on every read and write them back
 * as year-month-day text, so the string and DateTime forms share one stored value.
 * DetailListDto.url is rebuilt from MarketPlaceName and ASIN on each read.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonUserSaleStatistics
{
    public class DetailInputDto : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }

        public string OrderDateTo { get; set; }

        public DateTime StartTime
        {
            // Returns DateTime.MinValue when OrderDateFrom is null, empty or not parseable under
            // the current culture, so MinValue means the start was missing or unreadable, not an
            // actual date.
            get => (DateTime.TryParse(OrderDateFrom, out var t)) ? DateTime.Parse(OrderDateFrom) : DateTime.MinValue;
            // Setting StartTime replaces OrderDateFrom and keeps only the date part; any time of
            // day is dropped.
            set => OrderDateFrom = value.ToString("yyyy-MM-dd");
        }

        public DateTime EndTime
        {
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }

        public List<string> OrderStatusList { get; set; }

        //商品货号
        public string SellerSKU { get; set; }
    }

    public class DetailListDto
    {
        /// <summary>
        /// 返回SKU所在序号
        /// </summary>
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

        public decimal OrderAmount { get; set; }

        public string OrderId { get; set; }

        public DateTime? PurchaseDate { get; set; }

        public string OrderStatus { get; set; }

        public string MarketPlaceName { get; set; }

        public string ASIN { get; set; }

        public string url
        {
            get => $@"'http://www.{MarketPlaceName}/gp/product/{ASIN}";
            // Assigned values are discarded, so url always follows the current MarketPlaceName and
            // ASIN.
            set { }
        }
    }
}
