/*
 * Data shapes for a fulfillment order lookup: a payload that bundles the order with its items,
 * shipments, returns and return authorizations, and an errors list beside it. Every date is kept
 * as a plain string, so nothing here parses or checks a format. Error and Address come from the
 * imported Response namespace. Money, DeliveryWindow, CODSettings and FeatureSettings resolve in
 * this namespace. Records point to each other only through shared id strings, not object
 * references.
 */
using AmazonSPAPISDK.Response;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Request
{
    public class GetFulfillmentOrderResponse
    {
        /// <summary>
        /// Stays null unless set, so code that reads nested lists must check it first; errors sits
        /// beside it rather than inside it.
        /// </summary>
        public GetFulfillmentOrderResult payload { get; set; }
        public List<Error> errors { get; set; } 
    }
    public class GetFulfillmentOrderResult
    {
        public FulfillmentOrder fulfillmentOrder { get; set; } 
        /// <summary>
        /// Each list stays null until assigned, so a missing list and an empty one remain distinct.
        /// </summary>
        public List<FulfillmentOrderItem>fulfillmentOrderItems  { get; set; }
        public List<FulfillmentShipment>fulfillmentShipments  { get; set; }
        public List<ReturnItem>returnItems  { get; set; }
        public List<ReturnAuthorization>returnAuthorizations  { get; set; }   
    }

    public class FulfillmentOrder
    {
        public string marketplaceId { get; set; } 
        public string sellerFulfillmentOrderId { get; set; } 
        public string displayableOrderId { get; set; }
        public string displayableOrderDate { get; set; } 
        public string displayableOrderComment { get; set; } 
        public string shippingSpeedCategory { get; set; }
        public DeliveryWindow deliveryWindow { get; set; }
        public Address destinationAddress { get; set; } 
        public string fulfillmentAction { get; set; } 
        public string fulfillmentPolicy { get; set; } 
        /// <summary>
        /// Stays null when not set, and each Money field inside CODSettings can be null on its own.
        /// </summary>
        public CODSettings codSettings { get; set; } 
        public string receivedDate { get; set; }
        public string statusUpdatedDate { get; set; } 
        public string fulfillmentOrderStatus { get; set; } 
        public string shipFromCountryCode { get; set; } 
        public List<string> notificationEmails { get; set; } 
        public List<FeatureSettings> featureConstraints { get; set; } 
        
    }

    public class FulfillmentOrderItem
    {
        public string sellerSku { get; set; }
        public string sellerFulfillmentOrderItemId { get; set; }
        /// <summary>
        /// quantity, cancelledQuantity and unfulfillableQuantity are value types that read 0 when
        /// absent, so that cannot be told apart from an explicit zero.
        /// </summary>
        public int quantity { get; set; }
        public string giftMessage { get; set; }
        public string displayableComment { get; set; }
        public string fulfillmentNetworkSku { get; set; } 
        public string orderItemDisposition { get; set; }
        public int cancelledQuantity { get; set; }
        public int unfulfillableQuantity { get; set; } 
        public string estimatedShipDate { get; set; }
        public string estimatedArrivalDate { get; set; } 
        /// <summary>
        /// Three separate per-unit Money values; no line total is computed here, so a line amount
        /// has to be multiplied by quantity elsewhere.
        /// </summary>
        public Money perUnitDeclaredValue { get; set; }
        public Money perUnitPrice { get; set; }
        public Money perUnitTax { get; set; }

    }

    public class FulfillmentShipment
    {
        public string amazonShipmentId { get; set; } 
        public string fulfillmentCenterId { get; set; } 
        public string fulfillmentShipmentStatus { get; set; }
        public string shippingDate { get; set; } 
        public string estimatedArrivalDate { get; set; }
        public List<string> shippingNotes { get; set; } 
        /// <summary>
        /// Packages and items are kept in separate lists; the int packageNumber in
        /// FulfillmentShipmentItem and FulfillmentShipmentPackage is the only field the two types
        /// share.
        /// </summary>
        public List<FulfillmentShipmentPackage>fulfillmentShipmentPackage  { get; set; }
        public List<FulfillmentShipmentItem>fulfillmentShipmentItem  { get; set; }
    }

    public class FulfillmentShipmentItem
    {
        public string sellerSku { get; set; }
        public string sellerFulfillmentOrderItemId { get; set; }
        public int quantity { get; set; }
        /// <summary>
        /// Defaults to 0 when unset, so a zero here does not by itself identify a package.
        /// </summary>
        public int packageNumber { get; set; }
        public string serialNumber { get; set; } 
    }

    public class FulfillmentShipmentPackage
    {
        public int packageNumber { get; set; }
        public string carrierCode { get; set; } 
        public string trackingNumber { get; set; } 
        public string estimatedArrivalDate { get; set; } 
    }

    public class ReturnItem
    {
        public string sellerReturnItemId { get; set; } 
        /// <summary>
        /// Shares sellerFulfillmentOrderItemId with FulfillmentOrderItem and amazonShipmentId with
        /// FulfillmentShipment, which are the strings a return can be matched on.
        /// </summary>
        public string sellerFulfillmentOrderItemId { get; set; }
        public string amazonShipmentId { get; set; }
        public string sellerReturnReasonCode { get; set; }
        public string returnComment { get; set; } =null;
        public string amazonReturnReasonCode { get; set; }
        public string status { get; set; }
        public string statusChangedDate { get; set; }
        /// <summary>
        /// Same field as ReturnAuthorization.returnAuthorizationId, which ties a returned item to
        /// the authorization holding returnToAddress.
        /// </summary>
        public string returnAuthorizationId { get; set; }
        public string returnReceivedCondition { get; set; }
        public string fulfillmentCenterId { get; set; }

    }

    public class ReturnAuthorization
    {
        public string returnAuthorizationId { get; set; }
        public string fulfillmentCenterId { get; set; }
        public Address returnToAddress { get; set; }
        public string amazonRmaId { get; set; }
        public string rmaPageURL { get; set; }
    }
}
