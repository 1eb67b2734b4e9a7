/*
 * Builds the JSON body of a shipment update. An order holds lines, each line holds statuses, and
 * each status carries a quantity and the tracking details. The JsonProperty names fix the
 * camelCase keys, while LocalShipDateTime is left out of the JSON. The tree is built top-down and
 * serialized as a whole, so any level left null is written as null under Newtonsoft's default
 * settings.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    public class OrderShipment
    {
        /// <summary>
        /// The JSON wraps the list in an orderLine key under orderLines, which is why a separate
        /// wrapper class exists.
        /// </summary>
        [JsonProperty(PropertyName = "orderLines")]
        public OrderShipLines OrderLines { get; set; }
    }

    public class OrderShipLines
    {
        [JsonProperty(PropertyName = "orderLine")]
        public List<OrderShipLine> OrderLine { get; set; }
    }

    public class OrderShipLine
    {
        [JsonProperty(PropertyName = "lineNumber")]
        public string LineNumber { get; set; }

        [JsonProperty(PropertyName = "sellerOrderId")]
        public string SellerOrderId { get; set; }

        /// <summary>
        /// The statuses follow the same wrapping: orderLineStatuses holds an orderLineStatus array.
        /// </summary>
        [JsonProperty(PropertyName = "orderLineStatuses")]
        public OrderShipLineStatuses OrderLineStatuses { get; set; }
    }

    public class OrderShipLineStatuses
    {
        [JsonProperty(PropertyName = "orderLineStatus")]
        public List<OrderShipLineStatus> OrderLineStatus { get; set; }
    }

    public class OrderShipLineStatus
    {
        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "statusQuantity")]
        public ShipStatusQuantity StatusQuantity { get; set; }

        /// <summary>
        /// With Newtonsoft's default settings, a null TrackingInfo is written as "trackingInfo":
        /// null rather than being left out.
        /// </summary>
        [JsonProperty(PropertyName = "trackingInfo")]
        public ShipTrackingInfo TrackingInfo { get; set; }
    }

    public class ShipStatusQuantity
    {
        [JsonProperty(PropertyName = "unitOfMeasurement")]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Amount is a string, so a quantity of 1 goes out as "1", not as a number.
        /// </summary>
        [JsonProperty(PropertyName = "amount")]
        public string Amount { get; set; }
    }

    public class ShipTrackingInfo
    {
        /// <summary>
        /// The ship time in the marketplace's site time, as a numeric timestamp.
        /// </summary>
        [JsonProperty(PropertyName = "shipDateTime")]
        public long ShipDateTime { get; set; }

        /// <summary>
        /// The unshifted local ship time, kept for the local record and not sent.
        /// </summary>
        [JsonIgnore]
        public DateTime LocalShipDateTime { get; set; }

        /// <summary>
        /// The carrier is nested as an object with a carrier key, not as a plain string.
        /// </summary>
        [JsonProperty(PropertyName = "carrierName")]
        public CarrierName CarrierName { get; set; }

        [JsonProperty(PropertyName = "methodCode")]
        public string MethodCode { get; set; }

        [JsonProperty(PropertyName = "trackingNumber")]
        public string TrackingNumber { get; set; }
    }

    public class CarrierName
    {
        [JsonProperty(PropertyName = "carrier")]
        public string Carrier { get; set; }
    }
}
