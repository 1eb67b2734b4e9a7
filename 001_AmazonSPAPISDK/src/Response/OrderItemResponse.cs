/*
 * Newtonsoft.Json models for the order-items and order-items buyer-info replies. Each wrapper maps
 * the reply's lowercase "payload" key onto a Payload property, whose object carries the order id,
 * a NextToken and the list of items. Orderitem nests small types for prices (Money), points, tax
 * collection and buyer details, and its money values stay as strings, unlike the decimal Currency
 * of the finance models.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// Serializable affects only runtime serializers that look for it; the JSON mapping comes from
    /// the Newtonsoft attribute below.
    /// </summary>
    [Serializable]
    public class OrderItemResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "payload")]
        public OrderItemPayload Payload { get; set; }
    }

    public class OrderItemPayload
    {
        public string AmazonOrderId { get; set; }
        public List<Orderitem> OrderItems { get; set; }
        public string NextToken { get; set; }
    }

    public class Orderitem
    {
        /// <summary>
        /// JsonProperty pins the key to exactly "ASIN" for both reading and writing, so the C# name
        /// can differ in case from the reply's key; SellerSKU and the two CODFee keys below work
        /// the same way.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "ASIN")]
        public string Asin { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SellerSKU")]
        public string SellerSku { get; set; }

        public string OrderItemId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// QuantityOrdered and QuantityShipped are plain ints, so an absent key reads as 0.
        /// </summary>
        public int QuantityOrdered { get; set; }
        public int QuantityShipped { get; set; }
        public Productinfo ProductInfo { get; set; }
        public PointsGrantedDetail PointsGranted { get; set; }
        public Money ItemPrice { get; set; }
        public Money ShippingPrice { get; set; }
        public Money ItemTax { get; set; }
        public Money ShippingTax { get; set; }
        public Money ShippingDiscount { get; set; }
        public Money ShippingDiscountTax { get; set; }
        public Money PromotionDiscount { get; set; }
        public Money PromotionDiscountTax { get; set; }
        public List<string> PromotionIds { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "CODFee")]
        public Money CodFee { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "CODFeeDiscount")]
        public Money CodFeeDiscount { get; set; }
        /// <summary>
        /// IsGift and IsTransparency are nullable, so null means the value was absent or null,
        /// while SerialNumberRequired is a plain bool that falls back to false.
        /// </summary>
        public bool? IsGift { get; set; }
        public string ConditionNote { get; set; }
        public string ConditionId { get; set; }
        public string ConditionSubtypeId { get; set; }
        /// <summary>
        /// The delivery window bounds are raw strings; nothing here parses them into dates.
        /// </summary>
        public string ScheduledDeliveryStartDate { get; set; }
        public string ScheduledDeliveryEndDate { get; set; }
        public string PriceDesignation { get; set; }
        public TaxCollection TaxCollection { get; set; }
        public bool SerialNumberRequired { get; set; }
        public bool? IsTransparency { get; set; }
        public string IossNumber { get; set; }
        public string DeemedResellerCategory { get; set; }
        public ItemBuyerInfo BuyerInfo { get; set; }
    }

    public class TaxCollection
    {
        public string Model { get; set; }
        public string ResponsibleParty { get; set; }
    }

    public class PointsGrantedDetail
    {
        public int PointsNumber { get; set; }
        public Money PointsMonetaryValue { get; set; }
    }

    /// <summary>
    /// Amount is text, not a number, so callers must parse it before adding prices; the property
    /// name also differs from Currency's CurrencyAmount.
    /// </summary>
    public class Money
    {
        public string CurrencyCode { get; set; }
        public string Amount { get; set; }
    }

    public class Productinfo
    {
        public int NumberOfItems { get; set; }
    }

    public class ItemBuyerInfo
    {
        public string OrderItemId { get; set; }
        public BuyerCustomizedInfoDetail BuyerCustomizedInfo { get; set; }
        public Money GiftWrapPrice { get; set; }
        public Money GiftWrapTax { get; set; }
        public string GiftMessageText { get; set; }
        public string GiftWrapLevel { get; set; }
    }
    public class BuyerCustomizedInfoDetail
    {
        public string CustomizedURL { get; set; }
    }

    [Serializable]
    public class OrderItemsBuyerInfoResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "payload")]
        public OrderItemBuyerInfoPayload Payload { get; set; }
    }

    /// <summary>
    /// Holds the same members as OrderItemPayload, but its items are buyer-info entries; NextToken
    /// again sits on the payload.
    /// </summary>
    public class OrderItemBuyerInfoPayload
    {
        public List<OrderItemBuyerInfo> OrderItems { get; set; }
        public string NextToken { get; set; }
        public string AmazonOrderId { get; set; }
    }

    /// <summary>
    /// Narrower than ItemBuyerInfo: it lacks GiftMessageText and GiftWrapLevel, so those two values
    /// are available only through Orderitem.BuyerInfo.
    /// </summary>
    public class OrderItemBuyerInfo
    {
        public string OrderItemId { get; set; }
        public BuyerCustomizedInfoDetail BuyerCustomizedInfo { get; set; }
        public Money GiftWrapPrice { get; set; }
        public Money GiftWrapTax { get; set; }
    }
}
