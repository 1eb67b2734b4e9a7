/*
 * Maps one order header of the orders table: the seller and purchase order ID, customer IDs, order
 * and estimated dates, the shipping recipient and address, the ship node, the total with its
 * currency, and audit fields. Lines for the order are held in Jalvavia_OrderItems.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// 表 Jalvavia_Orders实体类
    /// </summary>
    public class Jalvavia_Orders
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        /// <summary>
        /// Purchase order id, matched by Jalvavia_OrderItems.PurchaseOrderId.
        /// </summary>
        public string PurchaseOrderId { get; set; }
        public string CustomerOrderId { get; set; }
        public string CustomerEmailId { get; set; }
        public string OrderType { get; set; }
        public string OriginalCustomerOrderID { get; set; }
        /// <summary>
        /// All three dates are nullable, so a missing date stays null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? OrderDate { get; set; }
        public string BuyerId { get; set; }
        public string ShippingPhone { get; set; }
        public DateTime? EstimatedDeliveryDate { get; set; }
        public DateTime? EstimatedShipDate { get; set; }
        public string MethodCode { get; set; }
        /// <summary>
        /// The recipient and address are kept flat in several columns, one address per order.
        /// </summary>
        public string ShippingName { get; set; }
        public string ShippingAddress1 { get; set; }
        public string ShippingAddress2 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingCountry { get; set; }
        /// <summary>
        /// ShipNode_Type is a free string, as is ShipNode_Type on Jalvavia_Listing.
        /// </summary>
        public string ShipNode_Type { get; set; }
        public string ShipNode_Name { get; set; }
        public string ShipNode_Id { get; set; }
        /// <summary>
        /// Nullable, so an order with no total holds null rather than 0; read it with CurrencyUnit.
        /// </summary>
        public decimal? TotalAmount { get; set; }
        public string CurrencyUnit { get; set; }
        public DateTime? CInputDate { get; set; }
        public string Updater { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
