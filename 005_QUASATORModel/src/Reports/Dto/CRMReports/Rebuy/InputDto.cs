/*
 * Holds the filter for the rebuy report and the order-line row type OrderListOutputDto. The order
 * date range is stored as strings. StartDate and EndDate parse those strings on each read, return
 * DateTime.MinValue when a string is missing or unreadable, and write year-month-day text on set.
 * BuyTimes, IsOnlyBussinessCustomer, ASIN and BuyerEmail are further filter values.
 * OrderListOutputDto keeps its dates as strings but its money fields as nullable decimals.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.CRMReports.Rebuy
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
            // Valid text is parsed twice: TryParse checks it, then Parse produces the value, and
            // both use the current culture.
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }

        //是否只类企业类购买
        public bool IsOnlyBussinessCustomer { get; set; }

        //购买次数
        public int BuyTimes { get; set; }

        /// <summary>
        /// ASIN and BuyerEmail are single values, not lists.
        /// </summary>
        public string ASIN { get; set; }

        public bool IsExport { get; set; }

        public string BuyerEmail { get; set; }
    }

    public class OrderListOutputDto
    {
        public string SalesChannel { get; set; }

        public string SellerID { get; set; }

        public string OrderItemID { get; set; }

        public string OrderID { get; set; }

        public string BuyerName { get; set; }

        public string BuyerEmail { get; set; }

        public string ShippingName { get; set; }

        public string PurchaseDate { get; set; }

        public string SKU { get; set; }

        public string ASIN { get; set; }

        public string OrderCurrency { get; set; }

        public string Title { get; set; }

        public int OrderedQuantity { get; set; }

        public string ShipService { get; set; }

        /// <summary>
        /// Null means no price was supplied, which stays distinct from a price of zero.
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// Nullable for the same reason as Price: a missing amount is not read as zero.
        /// </summary>
        public decimal? OrderAmount { get; set; }

        public string OrderStatus { get; set; }

        public string Carrier { get; set; }

        public string Trackingnumber { get; set; }

        public string ShippingCountryCode { get; set; }

        public string ShipmentDate { get; set; }

        public string SmallImageUrl { get; set; }

        public bool IsBusinessOrder { get; set; }
    }
}
