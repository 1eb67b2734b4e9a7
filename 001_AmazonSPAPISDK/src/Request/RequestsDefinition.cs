/*
 * Request and response shapes for creating a fulfillment order, plus the shared value types Money,
 * DeliveryWindow, CODSettings and FeatureSettings that the order lookup classes in this namespace
 * also use. CreateFulfillmentOrderRequest repeats the input fields of FulfillmentOrder and adds
 * items. The response carries only an errors list of the imported Error type.
 */
using AmazonSPAPISDK.Response;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Request
{
    /// <summary>
    /// Base Request instance
    /// </summary>
    public abstract class BaseRequest
    {

    }

    /// <summary>
    /// CreateFulfillmentOrder Request
    /// </summary>
    public class CreateFulfillmentOrderRequest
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
        public CODSettings codSettings { get; set; }
        public string shipFromCountryCode { get; set; }
        /// <summary>
        /// A plain list of strings, while NotificationEmailList holds the same shape under a member
        /// property.
        /// </summary>
        public List<string> notificationEmails { get; set; } 
        public List<FeatureSettings> featureConstraints { get; set; } 
        /// <summary>
        /// A plain list of items, while CreateFulfillmentOrderItemList wraps the same item type in
        /// a member list.
        /// </summary>
        public List<CreateFulfillmentOrderItem>items  { get; set; }
    }

    public class DeliveryWindow
    {
        /// <summary>
        /// Both bounds are unparsed strings, so nothing here enforces that startDate comes before
        /// endDate.
        /// </summary>
        public string startDate { get; set; } 
        public string endDate { get; set; } 
   
    }

    public class CODSettings
    {
        /// <summary>
        /// bool defaults to false, so a CODSettings object without this set reads as not required.
        /// </summary>
        public bool isCodRequired { get; set; }
        public Money codCharge { get; set; }
        public Money codChargeTax { get; set; }
        public Money shippingCharge { get; set; }
        public Money shippingChargeTax { get; set; }
        
    }
    public class Money
    {
        public string currencyCode { get; set; }
        /// <summary>
        /// decimal keeps base-10 amounts exact; when unset it reads 0 and currencyCode stays null.
        /// </summary>
        public decimal value { get; set; }
    }

    public class FeatureSettings
    {
        public string featureName { get; set; } 
        public string featureFulfillmentPolicy { get; set; }    
    }

    public class NotificationEmailList
    {
        public List<string>member { get; set; }
    }

    public class CreateFulfillmentOrderItemList
    {
        public List<CreateFulfillmentOrderItem> member { get; set; } 
    }

    public class CreateFulfillmentOrderItem
    {
        public string sellerSku { get; set; } 
        public string sellerFulfillmentOrderItemId { get; set; } 
        public int quantity { get; set; }
        public string giftMessage { get; set; } 
        public string displayableComment { get; set; } 
        public string fulfillmentNetworkSku { get; set; } 
        public Money perUnitDeclaredValue { get; set; }
        public Money perUnitPrice { get; set; }
        public Money perUnitTax { get; set; }
    }
    //Response
    public class CreateFulfillmentOrderResponse
    {
        public List<Error> errors { get; set; } 
    }
}
