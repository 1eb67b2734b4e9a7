/*
 * Models one order as read from an order list: header ids and dates, shipping info, the order
 * lines, payment types, totals and the ship node. OrderItem ties these together, and each entry in
 * orderLines is an OrderLineItem from the order-lines file.
 */
using System;
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class OrderLines
    {
        public List<OrderLineItem> orderLine { get; set; }
    }
    /// <summary>
    /// The postal address reuses the shape of Response.Order.PostalAddress.
    /// </summary>
    public class ShippingInfo
    {
        public string phone { get; set; }
        /// <summary>
        /// Dates are Int64 numbers, not DateTime values, so callers convert them themselves;
        /// orderDate below has the same numeric form.
        /// </summary>
        public Int64 estimatedDeliveryDate { get; set; }
        public Int64 estimatedShipDate { get; set; }
        public string methodCode { get; set; }
        public Order.PostalAddress postalAddress { get; set; }
    }
    public class ShipNode
    {
        public string type { get; set; }
        public string name { get; set; }
        public string id { get; set; }
    }
    public class OrderItem
    {
        public String purchaseOrderId { get; set; }
        public String customerOrderId { get; set; }

        public String customerEmailId { get; set; }

        public String orderType { get; set; }

        public String originalCustomerOrderID { get; set; }

        public Int64 orderDate { get; set; }

        public String buyerId { get; set; }

        public String mart { get; set; }

        /// <summary>
        /// A Boolean, so a reply that leaves it out reads as false.
        /// </summary>
        public Boolean isGuest { get; set; }

        public ShippingInfo shippingInfo { get; set; }

        public OrderLines orderLines { get; set; }

        public List<String> paymentTypes { get; set; }

        public OrderSummary orderSummary { get; set; }

        public ShipNode shipNode { get; set; }
    }

    public class OrderSummary
    {
        public TotalAmount totalAmount { get; set; }
        /// <summary>
        /// Each subtotal names its type and reuses TotalAmount for its figure, so order totals and
        /// subtotals share one decimal shape.
        /// </summary>
        public List<OrderSubTotals> orderSubTotals { get; set; }

    }
    public class TotalAmount
    {
        public decimal currencyAmount { get; set; }
        public string currencyUnit { get; set; }
    }
    public class OrderSubTotals
    {
        public string subTotalType { get; set; }
        public TotalAmount totalAmount { get; set; }
    }
}
