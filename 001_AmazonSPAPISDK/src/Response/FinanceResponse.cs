/*
 * Plain data classes that a JSON reply for financial events or financial event groups is read
 * into; none has behavior, so all parsing rules come from the deserializer that fills them. A list
 * reply lands in ListFinancialEventsResponse, whose payload holds a FinancialEvents bag of typed
 * lists plus a NextToken. Each event type nests shared building blocks (ChargeComponent,
 * FeeComponent, TaxWithheldComponent, Promotion), and each of those bottoms out in Currency. The
 * group reply has the same payload-plus-token shape through ListFinancialEventGroupsResult. No
 * property carries a mapping attribute, so the property names themselves must match the reply's
 * keys, and renaming any property changes what it reads.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Serialization;
using RestSharp;
using AmazonSPAPISDK.BaseEntity;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// The lowercase names payload and errors are what a name-matching reader binds to the reply's
    /// top-level keys; the order files use a JsonProperty attribute for the same mapping instead.
    /// </summary>
    public class ListFinancialEventsResponse
    {
        public ListFinancialEventsResult payload { get; set; }
        public ErrorResponseBase errors { get; set; }
    }

    /// <summary>
    /// NextToken sits beside the events rather than inside FinancialEvents, so code paging through
    /// results reads it here; it stays null when the reply has no such key.
    /// </summary>
    public class ListFinancialEventsResult
    {
        public FinancialEvents FinancialEvents { get; set; }
        public string NextToken { get; set; }
    }

    /// <summary>
    /// Each event category is its own list, and none is initialized here, so a category absent from
    /// the reply leaves its list null rather than empty; callers must null-check each list before
    /// iterating.
    /// </summary>
    public class FinancialEvents
    {
        public List<AdjustmentEvent> AdjustmentEventList { get; set; }
        public List<AffordabilityExpenseEvent> AffordabilityExpenseEventList { get; set; }
        /// <summary>
        /// Reversals reuse the AffordabilityExpenseEvent shape, so the list an event sits in is
        /// what separates it from a plain expense at this level.
        /// </summary>
        public List<AffordabilityExpenseEvent> AffordabilityExpenseReversalEventList { get; set; }
        /// <summary>
        /// Chargebacks, guarantee claims, refunds and ordinary shipments all share ShipmentEvent,
        /// so code working across these four lists must keep them apart by list, because the
        /// element type is identical.
        /// </summary>
        public List<ShipmentEvent> ChargebackEventList { get; set; }
        public List<CouponPaymentEvent> CouponPaymentEventList { get; set; }
        public List<DebtRecoveryEvent> DebtRecoveryEventList { get; set; }
        public List<FBALiquidationEvent> FBALiquidationEventList { get; set; }
        public List<ShipmentEvent> GuaranteeClaimEventList { get; set; }
        public List<ImagingServicesFeeEvent> ImagingServicesFeeEventList { get; set; }
        public List<LoanServicingEvent> LoanServicingEventList { get; set; }
        public List<NetworkComminglingTransactionEvent> NetworkComminglingTransactionEventList { get; set; }
        public List<PayWithAmazonEvent> PayWithAmazonEventList { get; set; }
        public List<ProductAdsPaymentEvent> ProductAdsPaymentEventList { get; set; }
        public List<ShipmentEvent> RefundEventList { get; set; }
        public List<RemovalShipmentEvent> RemovalShipmentEventList { get; set; }
        public List<RentalTransactionEvent> RentalTransactionEventList { get; set; }
        public List<RetrochargeEvent> RetrochargeEventList { get; set; }
        public List<SAFETReimbursementEvent> SAFETReimbursementEventList { get; set; }
        public List<SellerDealPaymentEvent> SellerDealPaymentEventList { get; set; }
        public List<SellerReviewEnrollmentPaymentEvent> SellerReviewEnrollmentPaymentEventList { get; set; }
        public List<ServiceFeeEvent> ServiceFeeEventList { get; set; }
        public List<ShipmentEvent> ShipmentEventList { get; set; }
        public List<TaxWithholdingEvent> TaxWithholdingEventList { get; set; }
        public List<TDSReimbursementEvent> TDSReimbursementEventList { get; set; }
        public List<TrialShipmentEvent> TrialShipmentEventList { get; set; }
    }

    /// <summary>
    /// Order-level charges and fees sit on the event and item-level ones in the ShipmentItem lists;
    /// each charge, fee and item list has a parallel Adjustment list of the same element type.
    /// </summary>
    public class ShipmentEvent
    {
        public string AmazonOrderId { get; set; }
        public List<DirectPayment> DirectPaymentList { get; set; }
        public string MarketplaceName { get; set; }
        public List<ChargeComponent> OrderChargeAdjustmentList { get; set; }
        public List<ChargeComponent> OrderChargeList { get; set; }
        public List<FeeComponent> OrderFeeAdjustmentList { get; set; }
        public List<FeeComponent> OrderFeeList { get; set; }
        /// <summary>
        /// PostedDate is a non-nullable DateTime, so a reply without this key leaves
        /// DateTime.MinValue rather than null; the same holds for every DateTime property in these
        /// models.
        /// </summary>
        public DateTime PostedDate { get; set; }
        public string SellerOrderId { get; set; }
        public List<FeeComponent> ShipmentFeeAdjustmentList { get; set; }
        public List<FeeComponent> ShipmentFeeList { get; set; }
        public List<ShipmentItem> ShipmentItemAdjustmentList { get; set; }
        public List<ShipmentItem> ShipmentItemList { get; set; }
    }

    /// <summary>
    /// Unlike most events, the date here is TransactionPostedDate rather than PostedDate, and
    /// Charge is a single ChargeComponent rather than a list.
    /// </summary>
    public class PayWithAmazonEvent
    {
        public string AmountDescription { get; set; }
        public string BusinessObjectType { get; set; }
        public ChargeComponent Charge { get; set; }
        public List<FeeComponent> FeeList { get; set; }
        public string FulfillmentChannel { get; set; }
        public string PaymentAmountType { get; set; }
        public string SalesChannel { get; set; }
        public string SellerOrderId { get; set; }
        public string StoreName { get; set; }
        public DateTime TransactionPostedDate { get; set; }
    }

    /// <summary>
    /// BaseTax and ShippingTax are single Currency values, while withheld taxes come as a list of
    /// TaxWithheldComponent, each grouping several ChargeComponent entries under one
    /// TaxCollectionModel.
    /// </summary>
    public class RetrochargeEvent
    {
        public string AmazonOrderId { get; set; }
        public Currency BaseTax { get; set; }
        public string MarketplaceName { get; set; }
        public DateTime PostedDate { get; set; }
        public string RetrochargeEventType { get; set; }
        public List<TaxWithheldComponent> RetrochargeTaxWithheldList { get; set; }
        public Currency ShippingTax { get; set; }
    }

    public class RentalTransactionEvent
    {
        public string AmazonOrderId { get; set; }
        /// <summary>
        /// ExtensionLength is a non-nullable decimal, so an absent key reads as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        public decimal ExtensionLength { get; set; }
        public string MarketplaceName { get; set; }
        public DateTime PostedDate { get; set; }
        public List<ChargeComponent> RentalChargeList { get; set; }
        public string RentalEventType { get; set; }
        public List<FeeComponent> RentalFeeList { get; set; }
        public Currency RentalInitialValue { get; set; }
        public Currency RentalReimbursement { get; set; }
        public List<TaxWithheldComponent> RentalTaxWithheldList { get; set; }
    }

    public class ProductAdsPaymentEvent
    {
        public Currency BaseValue { get; set; }
        public string InvoiceId { get; set; }
        public DateTime PostedDate { get; set; }
        public Currency TaxValue { get; set; }
        public string TransactionType { get; set; }
        public Currency TransactionValue { get; set; }
    }

    public class ServiceFeeEvent
    {
        public string AmazonOrderId { get; set; }
        public string ASIN { get; set; }
        public string FeeDescription { get; set; }
        public List<FeeComponent> FeeList { get; set; }
        public string FeeReason { get; set; }
        public string FnSKU { get; set; }
        public string SellerSKU { get; set; }
    }

    /// <summary>
    /// DebtRecoveryItemList splits the recovery by date range (GroupBeginDate to GroupEndDate)
    /// through DebtRecoveryItem, while ChargeInstrumentList lists the instruments as separate
    /// Currency amounts.
    /// </summary>
    public class DebtRecoveryEvent
    {
        public List<ChargeInstrument> ChargeInstrumentList { get; set; }
        public List<DebtRecoveryItem> DebtRecoveryItemList { get; set; }
        public string DebtRecoveryType { get; set; }
        public Currency OverPaymentCredit { get; set; }
        public Currency RecoveryAmount { get; set; }
    }

    public class LoanServicingEvent
    {
        public Currency LoanAmount { get; set; }
        public string SourceBusinessEventType { get; set; }
    }

    public class AdjustmentEvent
    {
        public Currency AdjustmentAmount { get; set; }
        public List<AdjustmentItem> AdjustmentItemList { get; set; }
        public string AdjustmentType { get; set; }
        public DateTime PostedDate { get; set; }
    }

    /// <summary>
    /// ClipOrRedemptionCount is held as a decimal, not an integer, and ChargeComponent and
    /// FeeComponent are single objects here, unlike the list form on shipment events.
    /// </summary>
    public class CouponPaymentEvent
    {
        public ChargeComponent ChargeComponent { get; set; }
        public decimal ClipOrRedemptionCount { get; set; }
        public string CouponId { get; set; }
        public FeeComponent FeeComponent { get; set; }
        public string PaymentEventId { get; set; }
        public DateTime PostedDate { get; set; }
        public string SellerCouponDescription { get; set; }
        public Currency TotalAmount { get; set; }
    }

    public class SAFETReimbursementEvent
    {
        public DateTime PostedDate { get; set; }
        public string ReasonCode { get; set; }
        public Currency ReimbursedAmount { get; set; }
        public string SAFETClaimId { get; set; }
        public List<SAFETReimbursementItem> SAFETReimbursementItemList { get; set; }
    }

    public class SellerReviewEnrollmentPaymentEvent
    {
        public ChargeComponent ChargeComponent { get; set; }
        public string EnrollmentId { get; set; }
        public FeeComponent FeeComponent { get; set; }
        public string ParentASIN { get; set; }
        public DateTime PostedDate { get; set; }
        public Currency TotalAmount { get; set; }
    }

    public class FBALiquidationEvent
    {
        public Currency LiquidationFeeAmount { get; set; }
        public Currency LiquidationProceedsAmount { get; set; }
        public string OriginalRemovalOrderId { get; set; }
        public DateTime PostedDate { get; set; }
    }

    public class ImagingServicesFeeEvent
    {
        public string ASIN { get; set; }
        public List<FeeComponent> FeeList { get; set; }
        public string ImagingRequestBillingItemID { get; set; }
        public DateTime PostedDate { get; set; }
    }

    /// <summary>
    /// The three TaxType properties each hold one tax component as its own Currency; TotalExpense
    /// is read from the reply as given, not computed here from BaseExpense and these taxes.
    /// </summary>
    public class AffordabilityExpenseEvent
    {
        public string AmazonOrderId { get; set; }
        public Currency BaseExpense { get; set; }
        public string MarketplaceId { get; set; }
        public DateTime PostedDate { get; set; }
        public Currency TaxTypeCGST { get; set; }
        public Currency TaxTypeIGST { get; set; }
        public Currency TaxTypeSGST { get; set; }
        public Currency TotalExpense { get; set; }
        public string TransactionType { get; set; }
    }

    /// <summary>
    /// TaxAmount and TaxExclusiveAmount arrive as separate Currency values; nothing in this class
    /// combines them.
    /// </summary>
    public class NetworkComminglingTransactionEvent
    {
        public string ASIN { get; set; }
        public string MarketplaceId { get; set; }
        public string NetCoTransactionID { get; set; }
        public DateTime PostedDate { get; set; }
        public string SwapReason { get; set; }
        public Currency TaxAmount { get; set; }
        public Currency TaxExclusiveAmount { get; set; }
        public string TransactionType { get; set; }
    }

    public class TDSReimbursementEvent
    {
        public DateTime PostedDate { get; set; }
        public Currency ReimbursedAmount { get; set; }
        public string TdsOrderId { get; set; }
    }
    
    /// <summary>
    /// TaxWithholdingPeriod nests a TaxWithholdingTimeRange whose start and end are both
    /// non-nullable dates.
    /// </summary>
    public class TaxWithholdingEvent
    {
        public Currency BaseAmount { get; set; }
        public DateTime PostedDate { get; set; }
        public TaxWithholdingTimeRange TaxWithholdingPeriod { get; set; }
        public Currency WithheldAmount { get; set; }
    }

    /// <summary>
    /// Order ids here use the keys OrderId and MerchantOrderId rather than the AmazonOrderId used
    /// on other events, so lookups by order id across event types must handle both names.
    /// </summary>
    public class RemovalShipmentEvent
    {
        public string OrderId { get; set; }
        public string MerchantOrderId { get; set; }
        public DateTime PostedDate { get; set; }
        public List<RemovalShipmentItem> RemovalShipmentItemList { get; set; }
        public string TransactionType { get; set; }
    }

    /// <summary>
    /// FeeAmount, TaxAmount and TotalAmount are each stored as received; nothing here checks that
    /// the first two add up to the third.
    /// </summary>
    public class SellerDealPaymentEvent
    {
        public string DealDescription { get; set; }
        public string DealId { get; set; }
        public string EventType { get; set; }
        public Currency FeeAmount { get; set; }
        public string FeeType { get; set; }
        public DateTime PostedDate { get; set; }
        public Currency TaxAmount { get; set; }
        public Currency TotalAmount { get; set; }
    }

    /// <summary>
    /// FinancialEventGroupId has the same name and type as the id on FinancialEventGroup below, so
    /// the two can be matched by value.
    /// </summary>
    public class TrialShipmentEvent
    {
        public string AmazonOrderId { get; set; }
        public List<FeeComponent> FeeList { get; set; }
        public string FinancialEventGroupId { get; set; }
        public DateTime PostedDate { get; set; }
        public string SKU { get; set; }
    }

    public class ChargeComponent
    {
        public Currency ChargeAmount { get; set; }
        public string ChargeType { get; set; }
    }

    public class FeeComponent
    {
        public Currency FeeAmount { get; set; }
        public string FeeType { get; set; }
    }

    public class DirectPayment
    {
        public Currency DirectPaymentAmount { get; set; }
        public string DirectPaymentType { get; set; }
    }

    public class TaxWithheldComponent
    {
        public string TaxCollectionModel { get; set; }
        public List<ChargeComponent> TaxesWithheld { get; set; }
    }

    public class Promotion
    {
        public Currency PromotionAmount { get; set; }
        public string PromotionId { get; set; }
        public string PromotionType { get; set; }
    }

    /// <summary>
    /// CurrencyAmount is a decimal, so finance amounts arrive ready for arithmetic, unlike the
    /// string Amount of Money in the order models; an absent amount reads as 0, and sums across
    /// entries only make sense when CurrencyCode matches.
    /// </summary>
    public class Currency
    {
        public decimal CurrencyAmount { get; set; }
        public string CurrencyCode { get; set; }
    }

    /// <summary>
    /// Mirrors ShipmentEvent's layout at item level: charges, fees, withheld taxes and promotions
    /// each have a base list and an Adjustment list. QuantityShipped is a decimal that reads as 0
    /// when absent.
    /// </summary>
    public class ShipmentItem
    {
        public Currency CostOfPointsGranted { get; set; }
        public Currency CostOfPointsReturned { get; set; }
        public List<ChargeComponent> ItemChargeAdjustmentList { get; set; }
        public List<ChargeComponent> ItemChargeList { get; set; }
        public List<FeeComponent> ItemFeeAdjustmentList { get; set; }
        public List<FeeComponent> ItemFeeList { get; set; }
        public List<TaxWithheldComponent> ItemTaxWithheldList { get; set; }
        public string OrderAdjustmentItemId { get; set; }
        public string OrderItemId { get; set; }
        public List<Promotion> PromotionAdjustmentList { get; set; }
        public List<Promotion> PromotionList { get; set; }
        public decimal QuantityShipped { get; set; }
        public string SellerSKU { get; set; }
    }

    /// <summary>
    /// Quantity is a string here, unlike the decimal quantities on ShipmentItem and
    /// RemovalShipmentItem, so callers must parse it before any arithmetic; PerUnitAmount and
    /// TotalAmount are independent values with no check between them.
    /// </summary>
    public class AdjustmentItem
    {
        public string ASIN { get; set; }
        public string FnSKU { get; set; }
        public Currency PerUnitAmount { get; set; }
        public string ProductDescription { get; set; }
        public string Quantity { get; set; }
        public string SellerSKU { get; set; }
        public Currency TotalAmount { get; set; }
    }

    public class SAFETReimbursementItem
    {
        public List<ChargeComponent> ItemChargeList { get; set; }
        public string ProductDescription { get; set; }
        /// <summary>
        /// Also a string, as on AdjustmentItem, so it needs parsing before use as a number.
        /// </summary>
        public string Quantity { get; set; }
    }

    public class RemovalShipmentItem
    {
        public Currency FeeAmount { get; set; }
        public string FulfillmentNetworkSKU { get; set; }
        /// <summary>
        /// A decimal here, so an absent key reads as 0, unlike the string Quantity on
        /// AdjustmentItem.
        /// </summary>
        public decimal Quantity { get; set; }
        public string RemovalShipmentItemId { get; set; }
        public Currency Revenue { get; set; }
        public Currency TaxAmount { get; set; }
        public string TaxCollectionModel { get; set; }
        public Currency TaxWithheld { get; set; }
    }
    
    public class DebtRecoveryItem
    {
        public DateTime GroupBeginDate { get; set; }
        public DateTime GroupEndDate { get; set; }
        public Currency OriginalAmount { get; set; }
        public Currency RecoveryAmount { get; set; }
    }

    public class ChargeInstrument
    {
        public Currency Amount { get; set; }
        public string Description { get; set; }
        public string Tail { get; set; }
    }

    public class TaxWithholdingTimeRange
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    // Financial Event Groups Models
    public class ListFinancialEventGroupsResponse
    {
        /// <summary>
        /// Same top-level layout as ListFinancialEventsResponse, with the lowercase payload and
        /// errors names bound to the reply's keys by name.
        /// </summary>
        public ListFinancialEventGroupsResult payload { get; set; }
        public ErrorResponseBase errors { get; set; }
    }

    public class ListFinancialEventGroupsResult
    {
        public List<FinancialEventGroup> FinancialEventGroupList { get; set; }
        public string NextToken { get; set; }
    }

    /// <summary>
    /// BeginningBalance, OriginalTotal and ConvertedTotal are three separate Currency values kept
    /// as received; the group start, end and FundTransferDate are non-nullable, so any of them
    /// missing reads as DateTime.MinValue.
    /// </summary>
    public class FinancialEventGroup
    {
        public string AccountTail { get; set; }
        public Currency BeginningBalance { get; set; }
        public Currency ConvertedTotal { get; set; }
        public DateTime FinancialEventGroupEnd { get; set; }
        public string FinancialEventGroupId { get; set; }
        public DateTime FinancialEventGroupStart { get; set; }
        public DateTime FundTransferDate { get; set; }
        public string FundTransferStatus { get; set; }
        public Currency OriginalTotal { get; set; }
        public string ProcessingStatus { get; set; }
        public string TraceId { get; set; }
    }
}
