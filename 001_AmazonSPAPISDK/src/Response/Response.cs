/*
 * Enumerations for values read from response payloads. They cover prep instructions and owners,
 * shipment, transport and package statuses, offer and customer types, item condition, catalog
 * relation types, variant codes, classifications, units, identifier kinds, replenishment
 * categories and currencies. UnitOfMeasurement, UnitOfWeight, OptionalFulfillmentProgram,
 * CurrencyCode and ShipmentStatus also exist as separate types in AmazonSPAPISDK.Request, so a
 * file that imports both namespaces has to qualify them. Every member here takes an implicit value
 * counted from 0 in declaration order.
 */
using Amazon;
using AmazonSPAPISDK.BaseEntity;

namespace AmazonSPAPISDK.Response
{
    #region getCustomRestrictedDataToken
    public enum PrepInstruction
    {
        Polybagging,
        BubbleWrapping,
        Taping,
        BlackShrinkWrapping,
        Labeling,
        HangGarment,
        Boxing,
        SuffocationStickering,
        SetCreation
    }
    public enum PrepOwner
    {
        AMAZON,
        SELLER
    }
    #endregion

    #region getShipments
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
        CHECKED_IN,
        READY_TO_SHIP
    }
    #endregion

    #region getItemOffers
    /// <summary>
    /// Has the same member names in the same order as OfferCustomerType below, but it is a distinct
    /// type. Values move between the two only by an explicit cast or by name.
    /// </summary>
    public enum OfferType
    {
        B2C,
        B2B
    }
    #endregion

    #region getCompetitivePricing
    public enum QuantityDiscountType
    {
        QUANTITY_DISCOUNT
    }
    #endregion

    #region getPricing
    public enum ItemCondition
    {
        New,
        Used,
        Collectible,
        Refurbished,
        Club
    }
    #endregion
    #region getListingOffers
    public enum OfferCustomerType
    {
        B2C,
        B2B
    }
    #endregion
    #region getMyFeesEstimateForASIN
    public enum CustomerType
    {
        Consumer,
        Business
    }
    #endregion
    #region getCatalogItem
    public enum ItemRelationType
    {
        VARIATION,
        PACKAGE_HIERARCHY
    }
    /// <summary>
    /// MAIN is 0, PT01 through PT08 follow as 1 through 8, and SWCH is last at 9.
    /// </summary>
    public enum Variant
    {
        MAIN,
        PT01,
        PT02,
        PT03,
        PT04,
        PT05,
        PT06,
        PT07,
        PT08,
        SWCH
    }
    public enum ItemClassification
    {
        BASE_PRODUCT,
        OTHER,
        PRODUCT_BUNDLE,
        VARIATION_PARENT
    }
    #endregion

    #region CatalogItem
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
    #endregion

    #region Common
    public enum ItemType
    {
        Asin,
        Sku
    }
    #endregion

    public enum OptionalFulfillmentProgram
    {
        FBA_CORE,
        FBA_SNL,
        FBA_EFN
    }
    /// <summary>
    /// C# allows the trailing comma after PLANNED_REPLENISHMENT, and it adds no member.
    /// </summary>
    public enum ReplenishmentCategory
    {
        ALLOCATED,
        BASIC_REPLENISHMENT,
        IN_SEASON,
        LIMITED_REPLENISHMENT,
        MANUFACTURER_OUT_OF_STOCK,
        NEW_PRODUCT,
        NON_REPLENISHABLE,
        NON_STOCKUPABLE,
        OBSOLETE,
        PLANNED_REPLENISHMENT,
    }

    public enum TransportStatus
    {
        WORKING,
        ESTIMATING,
        ESTIMATED,
        ERROR_ON_ESTIMATING,
        CONFIRMING,
        CONFIRMED,
        ERROR_ON_CONFIRMING,
        VOIDING,
        VOIDED,
        ERROR_IN_VOIDING,
        ERROR
    }
    public enum LabelPrepType
    {
        NO_LABEL,
        SELLER_LABEL,
        AMAZON_LABEL
    }

    public enum PackageStatus
    {
        SHIPPED,
        IN_TRANSIT,
        DELIVERED,
        CHECKED_IN,
        RECEIVING,
        CLOSED,
        DELETED,
    }

    public enum CurrencyCode
    {
        USD,
        GBP
    }
}
