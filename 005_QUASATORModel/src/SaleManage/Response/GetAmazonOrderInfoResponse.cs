/*
 * Shapes what the front end receives for one Amazon order and for refunds on it.
 * GetAmazonOrderInfoResponse gathers the order header, shipping address, feedback and display
 * flags, and holds lists of trackings, reviews, order lines and name/value SKU pairs. The refund
 * types give full and partial refund figures; the partial one adds detail rows that each carry an
 * OrderItemId. GetAmazonRefundMainResponse reports whether a refund can go ahead, with a message.
 * Every member is a plain auto-property with no logic.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.SaleManage.Response
{
    public class GetAmazonOrderInfoResponse
    {
        public string OrderID { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public string BillingCountry { get; set; }
        public string SalesChannel { get; set; }
        public string ShippingService { get; set; }
        public string FulfillmentChannel { get; set; }
        public string Buyer { get; set; }
        public bool IsAlreadyUnsubscribe { get; set; }
        public string OrderStatus { get; set; }
        public DateTime? ShipmentDate { get; set; }
        public DateTime? EstimatedArrivalDate { get; set; }
        /// <summary>
        /// MCFOrderID is a list, so one order can point to several MCF order IDs; like the other
        /// lists here, it is null until assigned.
        /// </summary>
        public List<string> MCFOrderID { get; set; }
        /// <summary>
        /// Total and hadRefundAmount are strings at order level, while the line items hold decimal
        /// amounts, so nothing here sums OrderDtls into these figures.
        /// </summary>
        public string Total { get; set; }
        public string OrderCurrency { get; set; }
        public string Email { get; set; }
        public int OrderCount { get; set; }
        public List<Trackings> Trackings { get; set; }
        public string hadRefundAmount { get; set; }
        public string ShippingName { get; set; }
        public string ShippingStreet1 { get; set; }
        public string ShippingStreet2 { get; set; }
        public string ShippingStreet3 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingCountryCode { get; set; }
        public string ShippingPhone { get; set; }
        /// <summary>
        /// ShowAddress, ShowBuyer and ShowFeedbackRemove are bools and read false when not set.
        /// </summary>
        public bool ShowAddress { get; set; }
        public bool ShowBuyer { get; set; }
        public bool ShowFeedbackRemove { get; set; }
        /// <summary>
        /// Feedback rating and date arrive as text, not as a number and a DateTime.
        /// </summary>
        public string FeedbackRating { get; set; }
        public string FeedbackDate { get; set; }
        public string FeedbackComments { get; set; }
        public List<Review> Reviews { get; set; }
        public List<OrderItems> OrderDtls { get; set; }
        public List<string> ProblemTypes { get; set; }
        public List<Sku> Skus { get; set; }
    }
    /// <summary>
    /// A single name/value pair of strings; Skus holds a list of them.
    /// </summary>
    public class Sku
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Shipping_date is text, unlike the DateTime? dates on the order.
    /// </summary>
    public class Trackings
    {
        public string Carrier { get; set; }
        public string Tracking_number { get; set; }
        public string Shipping_date { get; set; }
    }

    /// <summary>
    /// Star is text, so nothing here checks the rating against a range.
    /// </summary>
    public class Review
    {
        public string SalesChannel { get; set; }
        public string ReviewID { get; set; }
        public string Star { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
    }

    #region 订单详细信息

    /// <summary>
    /// One order line. Price is a string, while Tax and the subtotal, freight, gift packing,
    /// promotion and total amounts are decimals that read 0 when unset.
    /// </summary>
    public class OrderItems
    {
        public string Asin { get; set; }
        public string AsinUrl { get; set; }
        public string SKUImageUrl { get; set; }
        public string SKU { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// OrderSellerKey
        /// </summary>
        public string OrderItemId { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// OrderedQuantity and ShippedQuantity are separate ints; nothing here keeps
        /// ShippedQuantity at or below OrderedQuantity.
        /// </summary>
        public int OrderedQuantity { get; set; }
        public int ShippedQuantity { get; set; }
        public string ProductCName { get; set; }
       
        public string Price { get; set; }
        public decimal Tax { get; set; }
        public string CurrencySymbol { get; set; }
        public decimal MerchandiseSubtotal { get; set; }
        public decimal MerchandiseSubtotalTax { get; set; }
        public decimal TheTotalAmountOfFreight { get; set; }
        public decimal TheTotalAmountOfFreightTax { get; set; }
        public decimal GiftPackingFee { get; set; }
        public decimal GiftPackingFeeTax { get; set; }
        public decimal SalesPromotion { get; set; }
        public decimal Total { get; set; }
    }

    #endregion 订单详细信息

    #region 亚马逊全额退款信息

    /// <summary>
    /// Full refund figures; unlike AmazonPartialRefundInfo, this has OrderAmount and no detail
    /// list.
    /// </summary>
    public class AmazonFullRefundInfo
    {
        public string KeyValue { get; set; }
        public string OrderID { get; set; }
        public string BuyerName { get; set; }
        public string AdjustmentReason { get; set; }
        public string Memo { get; set; }
        public decimal OrderAmount { get; set; }
        public decimal PriorRefundAmount { get; set; }
        /// <summary>
        /// BaseRefundAmount, TotalRefundAmount, Goodwill and ReturnShipping are independent
        /// decimals; no property here derives the total from the others.
        /// </summary>
        public decimal BaseRefundAmount { get; set; }
        public decimal TotalRefundAmount { get; set; }
        public decimal Goodwill { get; set; }
        public decimal ReturnShipping { get; set; }
        public string CurrencyID { get; set; }
        /// <summary>
        /// CurrecySymbol sits beside CurrencyID as its own string, so the two are set separately.
        /// </summary>
        public string CurrecySymbol { get; set; }
        public string Status { get; set; }
    }

    #endregion 亚马逊全额退款信息

    #region 亚马逊部分退款信息

    /// <summary>
    /// Partial refund figures: the same header amounts as the full refund minus OrderAmount, plus a
    /// list of detail rows that each carry an OrderItemId.
    /// </summary>
    public class AmazonPartialRefundInfo
    {
        public string KeyValue { get; set; }
        public string OrderID { get; set; }
        public string BuyerName { get; set; }
        public string AdjustmentReason { get; set; }
        public string Memo { get; set; }
        public decimal PriorRefundAmount { get; set; }
        public decimal BaseRefundAmount { get; set; }
        public decimal TotalRefundAmount { get; set; }
        public decimal Goodwill { get; set; }
        public decimal ReturnShipping { get; set; }
        public string CurrencyID { get; set; }
        public string CurrecySymbol { get; set; }
        public string Status { get; set; }
        public List<PartialRefundDataDetail> PartialRefundDataDetails { get; set; }
    }

    /// <summary>
    /// Charges appear in four groups: unprefixed, and with Cur, M and L prefixes. Each group has
    /// Principal, Shipping, Tax, ShippingTax, GiftWrap, GiftWrapTax and COD; the Cur and M groups
    /// also carry Goodwill and ReturnShipping.
    /// </summary>
    public class PartialRefundDataDetail
    {
        public string SellerID { get; set; }
        public string MarketplaceName { get; set; }
        public string OrderID { get; set; }
        public string AdjustmentReason { get; set; }
        /// <summary>
        /// Price, ShippingPrice and CODFee stand apart from the Principal, Shipping and COD amounts
        /// in the groups below.
        /// </summary>
        public decimal Price { get; set; }
        public decimal ShippingPrice { get; set; }
        public decimal CODFee { get; set; }
        public string ASIN { get; set; }
        public string OrderItemId { get; set; }
        public string SellerSKU { get; set; }
        public string Title { get; set; }
        public string Currency { get; set; }
        public int OrderedQuantity { get; set; }
        public decimal Principal { get; set; }
        public decimal Shipping { get; set; }
        public decimal Tax { get; set; }
        public decimal ShippingTax { get; set; }
        public decimal GiftWrap { get; set; }
        public decimal GiftWrapTax { get; set; }
        public decimal COD { get; set; }

        public decimal CurPrincipal { get; set; }
        public decimal CurShipping { get; set; }
        public decimal CurTax { get; set; }
        public decimal CurShippingTax { get; set; }
        public decimal CurGiftWrap { get; set; }
        public decimal CurGiftWrapTax { get; set; }
        public decimal CurCOD { get; set; }
        public decimal CurGoodwill { get; set; }
        public decimal CurReturnShipping { get; set; }

        public decimal MReturnShipping { get; set; }
        public decimal MGoodwill { get; set; }
        public decimal MPrincipal { get; set; }
        public decimal MShipping { get; set; }
        public decimal MTax { get; set; }
        public decimal MShippingTax { get; set; }
        public decimal MGiftWrap { get; set; }
        public decimal MGiftWrapTax { get; set; }
        public decimal MCOD { get; set; }

        public decimal LPrincipal { get; set; }
        public decimal LShipping { get; set; }
        public decimal LTax { get; set; }
        public decimal LShippingTax { get; set; }
        public decimal LGiftWrap { get; set; }
        public decimal LGiftWrapTax { get; set; }
        public decimal LCOD { get; set; }

        /// <summary>
        /// The three subtotals are set from outside; nothing here adds up the groups above to
        /// produce them.
        /// </summary>
        public decimal SubTotalAmount { get; set; }
        public decimal SubTotalPriorRefundAmount { get; set; }
        public decimal SubTotalRefundAmount { get; set; }
    }

    #endregion 亚马逊部分退款信息

    #region 亚马逊退款数据前端入口

    /// <summary>
    /// Entry response for a refund screen: IsCanRefund reads false when unset, and RefundType and
    /// Message are free text.
    /// </summary>
    public class GetAmazonRefundMainResponse
    {
        public string OrderID { get; set; }
        public string RefundType { get; set; }
        public bool IsCanRefund { get; set; }
        public string Message { get; set; }
    }

    #endregion 亚马逊退款数据前端入口
}
