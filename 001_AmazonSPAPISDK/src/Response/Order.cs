using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// One order of an orders reply. Dates, status and channel are kept as the raw strings of the
    /// reply; the caller converts them.
    /// </summary>
    public class Order
    {
        public string AmazonOrderId { get; set; }
        public string PurchaseDate { get; set; }
        public string LastUpdateDate { get; set; }
        public string OrderStatus { get; set; }
        public string FulfillmentChannel { get; set; }
        public string OrderChannel { get; set; }
        public string ShipServiceLevel { get; set; }
        public Ordertotal OrderTotal { get; set; }
        public int NumberOfItemsShipped { get; set; }
        public int NumberOfItemsUnshipped { get; set; }
        public string EarliestShipDate { get; set; }
        public string LatestShipDate { get; set; }
        public string EarliestDeliveryDate { get; set; }
        public string LatestDeliveryDate { get; set; }
        public Address ShippingAddress { get; set; }
        public BuyerInfo BuyerInfo { get; set; }
    }

    /// <summary>
    /// The payload of a single-order reply is the order itself.
    /// </summary>
    public class OrderDetailPayload : Order
    {
    }

    /// <summary>
    /// A postal address of an order.
    /// </summary>
    public class Address
    {
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string StateOrRegion { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string Phone { get; set; }
    }
}
