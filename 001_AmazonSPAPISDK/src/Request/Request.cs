/*
 * Enumerations for request options. They cover fulfillment and shipment statuses, inbound plan
 * policies, shipping speed, units of length and weight, return dispositions and freight classes. A
 * nested namespace adds item condition and label-prep preference for inbound shipment plans. No
 * enum here declares methods. Members without explicit values are numbered from 0 in declaration
 * order, so inserting or reordering members changes their numeric values.
 */
using Amazon.SellingPartnerAPIAA;
using AmazonSPAPISDK.BaseEntity;
using AmazonSPAPISDK.Response;

namespace AmazonSPAPISDK.Request
{
    #region getFulfillmentInventory
    public enum FulfillmentShipmentStatus
    {
        PENDING,
        SHIPPED,
        CANCELLED_BY_FULFILLER,
        CANCELLED_BY_SELLER
    }
    #endregion

    #region getShipments
    /// <summary>
    /// AmazonSPAPISDK.Response.ShipmentStatus is a separate type that also has READY_TO_SHIP. A
    /// value converted by name from that type has no match here for READY_TO_SHIP.
    /// </summary>
    public enum ShipmentStatus
    {
        WORKING,
        SHIPPED,
        RECEIVING,
        CANCELLED,
        DELETED,
        CLOSED,
        ERROR,
        IN_TRANSIT,
        DELIVERED,
        CHECKED_IN
    }

    public enum ShipmentType
    {
        SP,
        LTL
    }
    #endregion

    #region createInboundShipmentPlan
    public enum FulfillmentPolicy
    {
        FillOrKill,
        FillAll,
        FillAllAvailable
    }
    public enum CurrencyCode
    {
        USD,
        GBP
    }
    #endregion

    public enum ShippingSpeedCategory
    {
        Standard,
        Expedited,
        Priority,
        ScheduledDelivery

    }
    public enum UnitOfMeasurement
    {
        inches,
        centimeters
    }
    public enum UnitOfWeight
    {
        pounds,
        kilograms
    }
    /// <summary>
    /// One member shares the enum's own name, so it is written FulfillmentAction.FulfillmentAction.
    /// </summary>
    public enum FulfillmentAction
    {
        FulfillmentAction,
        Hold
    }

    public enum OptionalFulfillmentProgram
    {
        FBA_CORE,
        FBA_SNL,
        FBA_EFN
    }
    public enum ReturnItemDisposition
    {
        Sellable,
        Defective,
        CustomerDamaged,
        CarrierDamaged,
        FulfillerDamaged
    }

    public enum FulfillmentReturnItemStatus
    {
        New,
        Processed
    }

    public enum FeatureFulfillmentPolicy
    {
        Required,
        NotRequired
    }
    /// <summary>
    /// Each member's numeric value equals the freight class in its name: SPC85 casts to 85 and
    /// SPC500 casts to 500. A cast to int therefore gives the class number directly.
    /// </summary>
    public enum SellerFreightClass
    {
        SPC50 = 50,
        SPC55 = 55,
        SPC60 = 60,
        SPC65 = 65,
        SPC70 = 70,
        SPC85 = 85,
        SPC100 = 100,
        SPC110 = 110,
        SPC125 = 125,
        SPC150 = 150,
        SPC175 = 175,
        SPC200 = 200,
        SPC250 = 250,
        SPC300 = 300,
        SPC400 = 400,
        SPC500 = 500
    }
    public enum FulfillmentOrderStatus
    {
        Received,
        Planning,
        Processing,
        Cancelled,
        Complete,
        CompletePartialled,
        Unfulfillable,
        Invalid
    }
}

namespace AmazonSPAPISDK.Request.CreateInboundShipmentPlanRequest
{
    #region createInboundShipmentPlan
    public enum Condition
    {
        NewItem,
        NewWithWarranty,
        NewOEM,
        NewOpenBox,
        UsedLikeNew,
        UsedVeryGood,
        UsedGood,
        UsedAcceptable,
        UsedPoor,
        UsedRefurbished,
        CollectibleLikeNew,
        CollectibleVeryGood,
        CollectibleGood,
        CollectibleAcceptable,
        CollectiblePoor,
        RefurbishedWithWarranty,
        Refurbished,
        Club
    }
    public enum LabelPrepPreference
    {
        SELLER_LABEL,
        AMAZON_LABEL_ONLY,
        AMAZON_LABEL_PREFERRED
    }
    #endregion
}
