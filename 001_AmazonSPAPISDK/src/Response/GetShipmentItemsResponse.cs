using AmazonSPAPISDK.BaseEntity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetShipmentItemsResponse
    {
        /// <summary>
        /// errors here is a single ErrorInfo object, not a List&lt;Error&gt; as in other replies.
        /// </summary>
        [JsonProperty(PropertyName = "payload")]
        public GetShipmentItemsResult Payload { get; set; }

        [JsonProperty(PropertyName = "errors")]
        public ErrorInfo Errors { get; set; }
    }
    public class GetShipmentItemsResult
    {
        /// <summary>
        /// List of items.
        /// </summary>
        public List<InboundShipmentItem> ItemData { get; set; }

        /// <summary>
        /// When present and not empty, pass this string token in the next request to return the next response page.
        /// </summary>
        public string NextToken { get; set; }
    }

    public class InboundShipmentItem
    {
        /// <summary>
        /// Shows the unique shipment identifier provided by a sending or receiving system. For more information, refer to FAQs at http://sellercentral.amazon.com.You can include letters, numbers, hyphens, and spaces.
        /// </summary>
        public string ShipmentId { get; set; }
        /// <summary>
        /// Shows the seller SKU of the item.
        /// </summary>
        public string SellerSKU { get; set; }
        /// <summary>
        /// Shoes the Amazon fulfillment network SKU of the item.
        /// </summary>
        public string FulfillmentNetworkSKU { get; set; }
        /// <summary>
        /// Shows the quantity of the item in the shipment.
        /// </summary>
        public int QuantityShipped { get; set; }
        /// <summary>
        /// When working shipment status is not yet set, it indicates quantity of the item received by the specified receiving ship method so far.
        /// 
        /// When receiving shipment status has been set, it indicates quantity of the item received. 
        /// </summary>
        public int QuantityReceived { get; set; }
        /// <summary>
        /// Shows the number of units in the case for this order item.
        /// </summary>
        public int QuantityInCase { get; set; }
        /// <summary>
        /// A date in ISO 8601 date time format. For example, 2010-10-21T18:20:15Z.
        /// </summary>
        public string ReleaseDate { get; set; }
        /// <summary>
        /// A list of preparation instructions and who is responsible for the preparation.
        /// </summary>
        public List<PrepDetails> PrepDetailsList { get; set; }
    }

    /// <summary>
    /// Pairs each prep instruction with who does the preparation.
    /// </summary>
    public class PrepDetails
    {
        public PrepInstruction PrepInstruction { get; set; }
        public PrepOwner PrepOwner { get; set; }
    }
}
