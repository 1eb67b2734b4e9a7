using System.Collections.Generic;
using Address = AmazonSPAPISDK.Response.Address;

namespace AmazonSPAPISDK.MerchantFulfillment.Request {
  /// <summary>
  /// Body for the eligible services query.
  /// </summary>
  public class GetEligibleShipmentServicesRequest {
    public ShipmentRequestDetails ShipmentRequestDetails { set; get; }
    public ShippingOfferingFilter ShippingOfferingFilter { set; get; }
  }
  
  /// <summary>
  /// CarrierWillPickUp and DeliveryExperience are strings, expected to carry names from the
  /// CarrierWillPickUpOption and DeliveryExperienceOption enums.
  /// </summary>
  public class ShippingOfferingFilter {
    public bool IncludePackingSlipWithLabel { set; get; }
    public bool IncludeComplexShippingOptions { set; get; }
    public string CarrierWillPickUp { set; get; }
    public string DeliveryExperience {  set; get; }
  }
  
  
  /// <summary>
  /// Unlike the filter, CarrierWillPickUp here is a bool and the chosen option is a separate
  /// string.
  /// </summary>
  public class ShippingServiceOptions {
    public string DeliveryExperience { set; get; }
    public CurrencyAmount DeclaredValue { get; set; }
    public bool CarrierWillPickUp { set; get; }
    public string CarrierWillPickUpOption { set; get; }
    public string LabelFormat { set; get; }
  }
  
  
/**
 * Optional additional information to print on the label.
 */
public class LabelCustomization {

  /**
   * Additional seller-supplied text to print on the label.Obtain this value by calling getAdditionalSellerInputs.
   */
  public string CustomTextForLabel {set;get; }

  /**
   * Additional seller-supplied numeric string to print on the label.Obtain this value by calling getAdditionalSellerInputs.
   */
  public string StandardIdForLabel  { set; get; }
}
  
  /// <summary>
  /// One item line of a shipment.
  /// </summary>
  public class Item {
  public string OrderItemId {set;get;}

  /**
   * The quantity of the item being shipped.
   */
  public int Quantity {set;get;}

  /**
   * An Amazon-defined order identifier, in 3-7-7 format.
   */
  public string AmazonOrderId {set;get;}

  /**
   * The weight of the item, expressed in the indicated unit of measurement.
   */
  public Weight ItemWeight {set;get;}

  /**
   * The description of the item.
   */
  public string ItemDescription {set;get;}

  /**
   * A list of transparency codes for each unit of this item.Used for transparency serialization.Only valid for eligible transparency enrolled sellers. Please refer to providing non-serialized inventory (https://github.com/amzn/selling-partner-api-docs/blob/main/guides/en-US/use-case-guides/fulfillment-workflows/workflow-guide-merchant-fulfillment-api.md#step-2-providing-non-serialized-inventory) for more information.
   */
  public List<string> TransparencyCodeList {set;get;}

  /**
   * A list of item-level inputs provided by the seller that are required to ship the specified item.Obtain these inputs by calling getAdditionalSellerInputs.
   */
  public List<AdditionalSellerInputs> ItemLevelSellerInputsList {set;get;}
}

/// <summary>
/// Has no members, so it serializes as an empty object.
/// </summary>
public class PackageDimensions {
}

public class Weight {
  /**
   * The weight value.
   */
  public double Value { set; get; }

  /**
   * The unit of weight.
   */
  public string Unit { set; get; }
}

public class Length {
  /**
   * Dimension value.
   */
  public double Value { set; get; }

  /**
   * Dimension unit.
   */
  public string Unit { set; get; }
}

/// <summary>
/// Pairs a field name from the seller inputs reply with the value the seller supplies.
/// </summary>
public class AdditionalSellerInputs {
  /**
   * The field name.You will receive this value in the getEligibleShippingServices response.
   */
  public string AdditionalInputFieldName {  set; get; }
  /// <summary>
  /// Fill only the ValueAs property matching DataType.
  /// </summary>
  public AdditionalSellerInput AdditionalSellerInput {  set; get; }
}
/// <summary>
/// Value types such as bool and int always serialize, so unused ones still go out as false or 0.
/// </summary>
public class AdditionalSellerInput {
    /**
    * The data type of the return value for the specified field.
    */
    public string DataType { set; get; }
    
    /// <summary>
    /// Used when DataType is a string.
    /// </summary>
    public string ValueAsString { set; get; }
    
    public bool ValueAsBoolean { set; get; }
    
    public int ValueAsInteger { set; get; }
    
    public string ValueAsTimestamp { set; get; }
    
    /**
    * The address information of the sender or receiver.
    */
    public Address ValueAsAddress { set; get; }
    
    /// <summary>
    /// Used with DataType for weight values.
    /// </summary>
    public Weight ValueAsWeight { set; get; }
    
    public Length ValueAsDimension { set; get; }
    
    public CurrencyAmount ValueAsCurrency { set; get; }
}

/// <summary>
/// Amount is a double, so decimal amounts may not round-trip exactly.
/// </summary>
public class CurrencyAmount {

  /**
   * Currency code.
   */
  public string CurrencyCode { set; get; }

  /**
   * Currency value.
   */
  public double Amount { set; get; }
}
  
  /// <summary>
  /// The shipment a service is asked for or bought for: the order, its items, where it ships
  /// from, the package and the options for the label.
  /// </summary>
  public class ShipmentRequestDetails {
    public string AmazonOrderId { set; get; }
    public string SellerOrderId { set; get; }
    public List<Item> ItemList { set; get; }
    public Address ShipFromAddress { set; get; }
    public PackageDimensions PackageDimensions { set; get; }
    public Weight Weight { set; get; }
    public ShippingServiceOptions ShippingServiceOptions { set; get; }
    public LabelCustomization LabelCustomization { set; get; }
  }

  /// <summary>
  /// Size of a printed label; Length and Width are in Unit.
  /// </summary>
  public class LabelDimensions {
    public double Length { set; get; }
    public double Width { set; get; }
    public string Unit { set; get; }
  }

  /// <summary>
  /// Body for buying a label.
  /// </summary>
  public class CreateShipmentRequest {
  
  /**
   * The physical characteristics of the item to be shipped.
   */
  public ShipmentRequestDetails ShipmentRequestDetails {set;get;}

  /**
   * The shipping service identifier.This value is returned by the getEligibleShippingServices operation.
   */
  public string ShippingServiceId {set;get;}

  /**
   * Do not include this value unless you need to require that the specified service is used.If you get ShipmentRequestedWithOffer and specify this parameter, the rate cannot be overridden, and the rate must be provided and accepted.Returned by the getEligibleShippingServices operation.
   */
  public string ShippingServiceOfferId {set;get;}

  /**
   * The hazmat type of the shipment. Use this when preparing labels for hazmat items.
   */
  public string HazmatType {set;get;}
  
  /// <summary>
  /// Same name as the response LabelFormatOption but a separate type in this namespace with only
  /// the packing slip flag.
  /// </summary>
  public LabelFormatOption LabelFormatOption {set;get;}

  /**
   * A list of shipment-level inputs that are provided by the seller that are required in order to ship the specified shipment.Obtain these inputs by calling getAdditionalSellerInputs.
   */
  public List<AdditionalSellerInputs> ShipmentLevelSellerInputsList {set;get;}
}

public class LabelFormatOption {
  /**
   * If true, the label returned by the createShipment operation will also contain the packing slip.
   */
  public bool IncludePackingSlipWithLabel {set;get;}
}
  
  /// <summary>
  /// Body asking which extra inputs a shipping service needs.
  /// </summary>
  public class GetAdditionalSellerInputsRequest {
  /*
 * Shipping service identifier. This value is returned by the getEligibleShippingServices operation.
 */
  public string ShippingServiceId { set; get; }

  /*
   * Address information for the shipper.
   */
  public Address ShipFromAddress { set; get; }

  /*
   * An Amazon-defined order identifier, in 3-7-7 format.
   */
  public string OrderId { set; get; }
}

public enum CarrierWillPickUpOption {
  CarrierWillPickUp,
  ShipperWillDropOff,
  NoPreference
}

public enum DeliveryExperienceOption {
  DeliveryConfirmationWithAdultSignature,
  DeliveryConfirmationWithSignature,
  DeliveryConfirmationWithoutSignature,
  NoTracking,
  NoPreference
}

/// <summary>
/// Same names as DeliveryExperienceOption but without NoPreference, so it fits only where a
/// concrete choice is required.
/// </summary>
public enum DeliveryExperienceType {
  DeliveryConfirmationWithAdultSignature,
  DeliveryConfirmationWithSignature,
  DeliveryConfirmationWithoutSignature,
  NoTracking
}

public enum HazmatType {
  None,
  LQHazmat
}

/// <summary>
/// ShippingServiceDefault leaves the format to the chosen service.
/// </summary>
public enum LabelFormat {
  PDF,
  PNG,
  ZPL203,
  ZPL300,
  ShippingServiceDefault
}

public enum PredefinedPackageDimensions {
  FedEx_Box_10kg,
  FedEx_Box_25kg,
  FedEx_Box_Extra_Large_1,
  FedEx_Box_Extra_Large_2,
  FedEx_Box_Large_1,
  FedEx_Box_Large_2,
  FedEx_Box_Medium_1,
  FedEx_Box_Medium_2,
  FedEx_Box_Small_1,
  FedEx_Box_Small_2,
  FedEx_Envelope,
  FedEx_Padded_Pak,
  FedEx_Pak_1,
  FedEx_Pak_2,
  FedEx_Tube,
  FedEx_XL_Pak,
  UPS_Box_10kg,
  UPS_Box_25kg,
  UPS_Express_Box,
  UPS_Express_Box_Large,
  UPS_Express_Box_Medium,
  UPS_Express_Box_Small,
  UPS_Express_Envelope,
  UPS_Express_Hard_Pak,
  UPS_Express_Legal_Envelope,
  UPS_Express_Pak,
  UPS_Express_Tube,
  UPS_Laboratory_Pak,
  UPS_Pad_Pak,
  UPS_Pallet,
  USPS_Card,
  USPS_Flat,
  USPS_FlatRateCardboardEnvelope,
  USPS_FlatRateEnvelope,
  USPS_FlatRateGiftCardEnvelope,
  USPS_FlatRateLegalEnvelope,
  USPS_FlatRatePaddedEnvelope,
  USPS_FlatRateWindowEnvelope,
  USPS_LargeFlatRateBoardGameBox,
  USPS_LargeFlatRateBox,
  USPS_Letter,
  USPS_MediumFlatRateBox1,
  USPS_MediumFlatRateBox2,
  USPS_RegionalRateBoxA1,
  USPS_RegionalRateBoxA2,
  USPS_RegionalRateBoxB1,
  USPS_RegionalRateBoxB2,
  USPS_RegionalRateBoxC,
  USPS_SmallFlatRateBox,
  USPS_SmallFlatRateEnvelope
}

/// <summary>
/// Member names are lowercase to match the service's unit strings.
/// </summary>
public enum UnitOfLength {
  inches,
  centimeters
}

public enum UnitOfWeight {
  oz,
  g
}
}
