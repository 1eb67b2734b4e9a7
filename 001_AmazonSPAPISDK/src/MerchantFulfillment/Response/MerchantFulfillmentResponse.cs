/*
 * Shapes the replies of the merchant-fulfillment calls: finding which shipping services can carry
 * a shipment, getting the extra inputs a service asks the seller for, and buying, reading or
 * cancelling a shipment. Each top-level response pairs a payload with a list of Error, and either
 * stays null when the reply leaves it out. A ShippingService from the eligibility reply supplies
 * the ShippingServiceId and ShippingServiceOfferId that CreateShipmentRequest and
 * GetAdditionalSellerInputsRequest carry. Item, Weight, CurrencyAmount and the other value types
 * come from the request namespace, so request and reply share one definition of each, except
 * LabelFormatOption.
 */
using AmazonSPAPISDK.MerchantFulfillment.Request;
using System.Collections.Generic;
using Error = AmazonSPAPISDK.Response.Error;
using Address = AmazonSPAPISDK.Response.Address;

namespace AmazonSPAPISDK.MerchantFulfillment.Response
{
    public class GetEligibleShipmentServicesResponse
    {
        /// <summary>
        /// Reference properties left unset by the reply stay null, so payload and errors are each
        /// tested for null before use.
        /// </summary>
        public GetEligibleShipmentServicesResult payload { set; get; }
        public List<Error> errors { set; get; }
    }

    public class GetEligibleShipmentServicesResult
    {
        /// <summary>
        /// Services are split four ways: ones that can be bought, ones refused with a reason,
        /// carriers unavailable for now, and carriers whose terms the seller has not accepted; any
        /// of these lists may be null or empty.
        /// </summary>
        public List<ShippingService> ShippingServiceList { set; get; }
        public List<RejectedShippingService> RejectedShippingServiceList { set; get; }
        public List<TemporarilyUnavailableCarrier> TemporarilyUnavailableCarrierList { set; get; }
        public List<TermsAndConditionsNotAcceptedCarrier> TermsAndConditionsNotAcceptedCarrierList { set; get; }
    }

    public class ShippingService
    {
        public string ShippingServiceName { set; get; }
        public string CarrierName { set; get; }
        /// <summary>
        /// These two ids are the values CreateShipmentRequest takes to pick this service and, when
        /// needed, this exact offer.
        /// </summary>
        public string ShippingServiceId { set; get; }
        public string ShippingServiceOfferId { set; get; }
        /// <summary>
        /// Dates stay the raw strings of the reply; nothing here parses them.
        /// </summary>
        public string ShipDate { set; get; }
        public string EarliestEstimatedDeliveryDate { set; get; }
        public string LatestEstimatedDeliveryDate { set; get; }
        /// <summary>
        /// Rate uses the request-side CurrencyAmount, whose Amount is a double, so sums of rates
        /// follow binary rounding, e.g. 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public CurrencyAmount Rate { set; get; }
        public ShippingServiceOptions ShippingServiceOptions { set; get; }
        public AvailableShippingServiceOptions AvailableShippingServiceOptions { set; get; }
        public List<string> AvailableLabelFormats { set; get; }
        /// <summary>
        /// LabelFormatOption binds to the response-namespace class below, not the request one,
        /// because C# searches the enclosing namespace before using directives; each option
        /// therefore carries a LabelFormat string as well as the packing-slip flag.
        /// </summary>
        public List<LabelFormatOption> AvailableFormatOptionsForLabel { set; get; }
        /// <summary>
        /// A bool missing from the reply stays false, so absent and false read alike; when true,
        /// the extra fields are fetched with GetAdditionalSellerInputsRequest for this
        /// ShippingServiceId.
        /// </summary>
        public bool RequiresAdditionalSellerInputs { set; get; }
    }

    public class TemporarilyUnavailableCarrier
    {
        public string CarrierName { set; get; }
    }

    public class TermsAndConditionsNotAcceptedCarrier
    {
        public string CarrierName { set; get; }
    }

    public class RejectedShippingService
    {
        public string ShippingServiceName { set; get; }
        public string CarrierName { set; get; }
        public string ShippingServiceId { set; get; }
        /// <summary>
        /// A refused service carries only its identity and the reason code and message, with no
        /// rate or offer id.
        /// </summary>
        public string RejectionReasonCode { set; get; }
        public string RejectionReasonMessage { set; get; }
    }

    public class LabelFormatOption
    {
        public bool IncludePackingSlipWithLabel { set; get; }
        public string LabelFormat { set; get; }
    }

    public class AvailableShippingServiceOptions
    {
        /// <summary>
        /// Each pick-up or delivery-experience choice comes with the Charge it adds; the request's
        /// ShippingServiceOptions has string fields with the same names.
        /// </summary>
        public List<AvailableCarrierWillPickUpOption> AvailableCarrierWillPickUpOptions { get; set; }
        public List<AvailableDeliveryExperienceOption> AvailableDeliveryExperienceOptions { get; set; }

    }

    public class AvailableCarrierWillPickUpOption
    {
        public string CarrierWillPickUpOption { set; get; }
        public CurrencyAmount Charge { set; get; }

    }

    public class AvailableDeliveryExperienceOption
    {
        public string DeliveryExperienceOption { set; get; }
        public CurrencyAmount Charge { set; get; }
    }

    /// <summary>
    /// GetShipmentResponse and CancelShipmentResponse below have this same shape, so one Shipment
    /// type serves all three calls.
    /// </summary>
    public class CreateShipmentResponse
    {
        public Shipment payload { set; get; }
        public List<Error> errors { set; get; }
    }

    public class Shipment
    {
        public string ShipmentId { set; get; }
        public string AmazonOrderId { set; get; }
        public string SellerOrderId { set; get; }
        /// <summary>
        /// ItemList and the value types below are the request-namespace classes, so changing Item
        /// or Weight there changes this reply too.
        /// </summary>
        public List<Item> ItemList { set; get; }
        public int Quantity { set; get; }
        public Address ShipFromAddress { set; get; }
        public Address ShipToAddress { set; get; }
        public Weight ItemWeight { set; get; }
        public PackageDimensions PackageDimensions { set; get; }
        public CurrencyAmount Insurance { set; get; }
        public ShippingService ShippingService { set; get; }
        /// <summary>
        /// The label file arrives as text in FileContents.Contents, with FileType and Checksum
        /// beside it; nothing here decodes it.
        /// </summary>
        public Label Label { set; get; }
        public string Status { set; get; }
        public string TrackingId { set; get; }
        public string CreatedDate { set; get; }
        public string LastUpdatedDate { set; get; }
    }

    public class Label
    {
        public string CustomTextForLabel { set; get; }
        public LabelDimensions Dimensions { set; get; }
        public FileContents FileContents { set; get; }
        public string LabelFormat { set; get; }
        public string StandardIdForLabel { set; get; }
    }

    public class FileContents
    {
        public string Contents { set; get; }
        public string FileType { set; get; }
        public string Checksum { set; get; }
    }

    public class GetAdditionalSellerInputsResponse
    {
        public GetAdditionalSellerInputsResult payload { set; get; }
        public List<Error> errors { set; get; }
    }

    public class GetAdditionalSellerInputsResult
    {
        /// <summary>
        /// ShipmentLevelFields uses the request's AdditionalSellerInput, while item-level fields
        /// come grouped by Asin as name-and-definition pairs.
        /// </summary>
        public List<AdditionalSellerInput> ShipmentLevelFields { get; set; }
        public List<ItemLevelFields> ItemLevelFieldsList { get; set; }
    }

    public class ItemLevelFields
    { 
        public string Asin { get; set; }
        public List<AdditionalInputs> AdditionalInputs { get; set; }
    }

    public class AdditionalInputs
    {
        /// <summary>
        /// The seller answers a field with a request AdditionalSellerInputs carrying the same
        /// AdditionalInputFieldName and one ValueAs property filled.
        /// </summary>
        public string AdditionalInputFieldName { set; get; }
        public SellerInputDefinition SellerInputDefinition { set; get; }
    }

    public class SellerInputDefinition
    {
        public bool IsRequired { set; get; }
        public string DataType { set; get; }
        public List<Constraint> Constraints { set; get; }
        public string InputDisplayText { set; get; }
        public string InputTarget { set; get; }
        /// <summary>
        /// StoredValue has the same type as the value a request sends, so it can be copied into a
        /// request as it is.
        /// </summary>
        public AdditionalSellerInput StoredValue { set; get; }
        public List<string> RestrictedSetValues { set; get; }
    }

    public class Constraint
    {
        public string ValidationRegEx { set; get; }
        public string ValidationString { set; get; }
    }

    public class GetShipmentResponse
    {
        public Shipment payload { set; get; }
        public List<Error> errors { set; get; }
    }

    public class CancelShipmentResponse
    {
        public Shipment payload { set; get; }
        public List<Error> errors { set; get; }
    }

    /// <summary>
    /// Shipment.Status is a string, so comparing with these names goes through ToString(), e.g.
    /// ShipmentStatus.RefundPending.ToString() gives "RefundPending".
    /// </summary>
    public enum ShipmentStatus
    {
        Purchased,
        RefundPending,
        RefundRejected,
        RefundApplied
    }
}
