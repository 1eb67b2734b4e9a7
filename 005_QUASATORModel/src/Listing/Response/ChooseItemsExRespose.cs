/*
 * Response shapes for listing screens: an item choice extended with a parent code and an in-store
 * quantity, a nested fee-estimate tree, and product, sync-time, remark and model views.
 * FeesEstimate and each IncludedFeeDetailList entry use AmountFee for every money field, so a
 * currency code travels with each amount.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Response
{
    public class ChooseItemsExRespose: ChooseItemsRespose
    {
        public string ParentProductCode { get; set; }
        public int InStoreQty { get; set; }

    }

    /// <summary>
    /// Holds top-level fee amounts plus a list of included detail items that have the same four
    /// AmountFee fields, giving a two-level fee breakdown.
    /// </summary>
    public class FeesEstimate
    {
        public string FeeType { get; set; }
        public AmountFee FeeAmount { get; set; }

        public AmountFee FeePromotion { get; set; }
        public AmountFee TaxAmount { get; set; }
        public AmountFee FinalFee { get; set; }
        public List<IncludedFeeDetailList> IncludedFeeDetailList { get; set; }
    }
    public class AmountFee
    {
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Amount is nullable, so a fee can carry a currency code with no amount.
        /// </summary>
        public decimal? Amount { get; set; }
    }
    public class IncludedFeeDetailList
    {
        public string FeeType { get; set; }
        public AmountFee FeeAmount { get; set; }

        public AmountFee FeePromotion { get; set; }
        public AmountFee TaxAmount { get; set; }
        public AmountFee FinalFee { get; set; }
    }

    public class AmazonListingProduct
    {
        public string img { set; get; }
        public string ProductCode { get; set; }

        public string ProductCName { get; set; }

        public int? Qty { get; set; }

    }


    /// <summary>
    /// LastUpdateTime is nullable, so a seller with no recorded time carries null.
    /// </summary>
    public class SyncTimeResponse
    {
        public string SellerID { set; get; }

        /// <summary>
        /// 上次截至时间
        /// </summary>
        public DateTime? LastUpdateTime { set; get; }

    }
    public class AmazonListingRemarkResponse
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作人ID
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? InputDate { get; set; }
    }
    /// <summary>
    /// Adds a-prefixed fields on top of AmazonListingAttr. They are all strings, even price and
    /// quantity.
    /// </summary>
    public class AmazonListingModelResponse : AmazonListingAttr
    {
        public string aSellerID { set; get; }
        public string aPrice { set; get; }
        public string aQuantity { set; get; }
        public string aSellerSKU { set; get; }
        public string aFulfillmentChannel { set; get; }
        public string aASIN { set; get; }
        public string SmallImageUrl { set; get; }
        public string atitle { set; get; }


    }
}
