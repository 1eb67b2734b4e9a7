/*
 * Models one order line and its parts: the quantity, each status with its own quantity and
 * tracking, and the fulfillment details. OrderLineItem gathers them and takes item, charges and
 * refund from the other response files.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class OrderLineQuantity
    {

        public string unitOfMeasurement { get; set; }

        /// <summary>
        /// Decimal amounts, so a fractional quantity reads as given.
        /// </summary>
        public decimal amount { get; set; }
    }

    public class StatusQuantity
    {

        public string unitOfMeasurement { get; set; }

        public decimal amount { get; set; }
    }

    /// <summary>
    /// The lowercase class name is used both as a type and as TrackingInfo's property name.
    /// </summary>
    public class carrierName
    {
        public string otherCarrier { get; set; }
        public string carrier { get; set; }
    }
    public class OrderLineStatuses
    {
        public List<OrderLineStatusItem> orderLineStatus { get; set; }
    }

    public class OrderLineItem
    {
        public string lineNumber { get; set; }
        public Item item { get; set; }
        public Charges charges { get; set; }
        public OrderLineQuantity orderLineQuantity { get; set; }
        /// <summary>
        /// A long number, like the other time fields in this file, so callers convert it
        /// themselves.
        /// </summary>
        public long statusDate { get; set; }
        /// <summary>
        /// A line holds a list of statuses, each with its own quantity, cancellation reason and
        /// tracking info.
        /// </summary>
        public OrderLineStatuses orderLineStatuses { get; set; }
        public Refund refund { get; set; }
        public string originalCarrierMethod { get; set; }
        public string referenceLineId { get; set; }
        public Fulfillment fulfillment { get; set; }
        public string sellerOrderId { get; set; }
    }

    public class OrderLineStatusItem
    {
        public string status { get; set; }
        public StatusQuantity statusQuantity { get; set; }
        public string cancellationReason { get; set; }
        public TrackingInfo trackingInfo { get; set; }
    }

    public class TrackingInfo
    {
        public long shipDateTime { get; set; }
        public carrierName carrierName { get; set; }
        public string methodCode { get; set; }
        public string carrierMethodCode { get; set; }
        public string trackingNumber { get; set; }
        public string trackingURL { get; set; }
    }

    public class Fulfillment
    {
        public string fulfillmentOption { get; set; }
        public string shipMethod { get; set; }
        public string storeId { get; set; }
        /// <summary>
        /// Also a long; it is zero when the reply leaves it out, since long defaults to zero.
        /// </summary>
        public long pickUpDateTime { get; set; }
        public string pickUpBy { get; set; }
        public string shippingProgramType { get; set; }
    }
}
