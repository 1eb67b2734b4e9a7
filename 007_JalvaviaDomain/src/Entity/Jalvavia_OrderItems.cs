/*
 * Maps one order line of the order items table: product, weight and price data, shipment and
 * tracking data, fulfilment and pickup details, and line status. Each line carries SellerID and
 * PurchaseOrderId, so many items can belong to one row of Jalvavia_Orders.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// 表 Jalvavia_OrderItems实体类
    /// </summary>
    public class Jalvavia_OrderItems
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        /// <summary>
        /// PurchaseOrderId and LineNumber together identify a line, and PurchaseOrderId joins it to
        /// Jalvavia_Orders.
        /// </summary>
        public string PurchaseOrderId { get; set; }
        /// <summary>
        /// LineNumber is a string, so sorting it is textual: "10" comes before "2".
        /// </summary>
        public string LineNumber { get; set; }
        public string ProductName { get; set; }
        public string Sku { get; set; }
        public string ImageUrl { get; set; }
        /// <summary>
        /// Weight is nullable, so a line with no weight holds null, not 0.
        /// </summary>
        public decimal? Weight { get; set; }
        public string Unit { get; set; }
        public string UnitOfMeasurement { get; set; }
        /// <summary>
        /// ProductPrice, ShippingPrice and TaxPrice are non-nullable decimals, so an unset price
        /// reads as 0, whereas Amount below stays null.
        /// </summary>
        public decimal ProductPrice { get; set; }
        /// <summary>
        /// 币种货币
        /// </summary>
        public string ProductPriceCurrency { get; set; }
        public decimal ShippingPrice { get; set; }
        public decimal TaxPrice { get; set; }
        /// <summary>
        /// Tracking fields sit on each line, so lines of one order can ship with different carriers
        /// and numbers.
        /// </summary>
        public string TrackingNumber { get; set; }
        public DateTime? ShipDateTime { get; set; }
        public string MethodCode { get; set; }
        public string CarrierMethodCode { get; set; }
        public string TrackingURL { get; set; }
        public string Carrier { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// 仓库订单获取状态日期
        /// </summary>
        public DateTime? StatusDate { get; set; }
        public string SellerOrderId { get; set; }
        /// <summary>
        /// 物流公司代码
        /// </summary>
        public string OriginalCarrierMethod { get; set; }
        public string ReferenceLineId { get; set; }
        public string FulfillmentOption { get; set; }
        public string ShipMethod { get; set; }
        public string StoreId { get; set; }
        /// <summary>
        /// Pickup time and person are kept per line beside the ship fields.
        /// </summary>
        public DateTime? PickUpDateTime { get; set; }
        public string PickUpBy { get; set; }
        public string ShippingProgramType { get; set; }
        public string OrderStatus { get; set; }
        public DateTime? CInputDate { get; set; }
        public string Updater { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
