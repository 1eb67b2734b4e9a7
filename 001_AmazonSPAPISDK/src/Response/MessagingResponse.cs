/*
 * Newtonsoft.Json models for the order-address and order-buyer-info replies: each wrapper maps the
 * lowercase "payload" key onto a Payload property, whose object carries the order id plus the
 * shipping address or buyer details.
 */
using RestSharp;

namespace AmazonSPAPISDK.Response
{
    internal class MessagingResponse
    {
    }

    public class OrderAddressResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "payload")]
        public OrderAddressPayload Payload { get; set; }
    }

    public class OrderAddressPayload
    {
        public string AmazonOrderId { get; set; }
        public Address ShippingAddress { get; set; }
    }

    public class OrderBuyerInfoResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "payload")]
        public OrderBuyerInfoPayload Payload { get; set; }
    }

    /// <summary>
    /// BuyerTaxInfo is a nested object; every other member here is a plain string.
    /// </summary>
    public class OrderBuyerInfoPayload
    {
        public string AmazonOrderId { get; set; }
        public string BuyerEmail { get; set; }
        public string BuyerName { get; set; }
        public string BuyerCounty { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public BuyerTaxInfo BuyerTaxInfo { get; set; }
    }
}
