using AmazonSPAPISDK.BaseEntity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetShipmentsResponse
    {
        [JsonProperty(PropertyName = "payload")]
        public GetShipmentsResult Payload { get; set; }

        /// <summary>
        /// A single ErrorInfo object, unlike the List&lt;Error&gt; used elsewhere.
        /// </summary>
        [JsonProperty(PropertyName = "errors")]
        public ErrorInfo Errors { get; set; }
    }
    public class GetShipmentsResult
    {
        /// <summary>
        /// List of shipments.
        /// </summary>
        public List<InboundShipmentList> ShipmentData { get; set; }

        /// <summary>
        /// When present and not empty, pass this string token in the next request to return the next response page.
        /// </summary>
        public string NextToken { get; set; }
    }

    public class InboundShipmentList
    {
        /// <summary>
        /// Shows the unique shipment identifier provided by a sending or receiving system. For more information, refer to FAQs at http://sellercentral.amazon.com. Contains letters, numbers, hyphens, and spaces.
        /// </summary>
        public string ShipmentId { get; set; }
        /// <summary>
        /// Shows an optional shipment name for the specified inbound shipment.
        /// </summary>
        public string ShipmentName { get; set; }
        /// <summary>
        /// The shipping address where you're sending your shipment.
        /// </summary>
        public ShipFromAddress ShipFromAddress { get; set; }
        /// <summary>
        /// Shows the Amazon fulfillment center where Amazon expects you to send this shipment.
        /// </summary>
        public string DestinationFulfillmentCenterId { get; set; }
        /// <summary>
        /// Shows the current status of the seller inbound shipment.See ShipmentStatus
        /// </summary>
        public ShipmentStatus ShipmentStatus { get; set; }
        public LabelPrepType LabelPrepType { get; set; }
        /// <summary>
        /// Missing reads as false.
        /// </summary>
        public bool AreCasesRequired { get; set; }
        /// <summary>
        /// Date kept as a raw string.
        /// </summary>
        public string ConfirmedNeedByDate { get; set; }
        public string BoxContentsSource { get; set; }
    }
}
