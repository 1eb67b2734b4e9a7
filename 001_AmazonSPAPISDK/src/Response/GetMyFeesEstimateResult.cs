/*
 * Models the fee estimate reply and the Error type that other response wrappers reuse. Payload is
 * bound to "payload" by an explicit JsonProperty; every other property is matched by name, which
 * Newtonsoft also accepts when only the case differs. A FeesEstimateResult carries either the
 * FeesEstimate breakdown or a FeesEstimateError. Each FeeDetail can nest further IncludedFeeDetail
 * entries, and all money values are MoneyType pairs of currency code and decimal amount.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetMyFeesEstimateResponse
    {
        [JsonProperty(PropertyName = "payload")]
        public GetMyFeesEstimateResult Payload { get; set; }

        /// <summary>
        /// There is no attribute here; a JSON key "errors" still binds through Newtonsoft's
        /// case-insensitive fallback when deserializing.
        /// </summary>
        public List<Error> Errors { get; set; }
    }

    public class GetMyFeesEstimateResult
    {
        public FeesEstimateResult FeesEstimateResult { get; set; }
    }

    public class Error
    {
        public string Code { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Code描述信息
        /// </summary>
        public string Details { get; set; }
    }

    public class FeesEstimateResult
    {
        public string Status { get; set; }
        public FeesEstimateIdentifier FeesEstimateIdentifier { get; set; }
        public FeesEstimate FeesEstimate { get; set; }
        public FeesEstimateError Error { get; set; }
    }

    public class FeesEstimateIdentifier
    {
        public string MarketplaceId { get; set; }
        public string SellerId { get; set; }
        public string IdType { get; set; }
        public string IdValue { get; set; }
        public bool IsAmazonFulfilled { get; set; }
        public PriceToEstimateFees PriceToEstimateFees { get; set; }
        public string SellerInputIdentifier { get; set; }
        public OptionalFulfillmentProgram OptionalFulfillmentProgram { get; set; }
    }

    public class FeesEstimate
    {
        /// <summary>
        /// The estimation time is kept as the raw string from the reply, not converted to a
        /// DateTime.
        /// </summary>
        public string TimeOfFeesEstimation { get; set; }
        public MoneyType TotalFeesEstimate { get; set; }
        public List<FeeDetail> FeeDetailList { get; set; }
    }

    public class FeesEstimateError
    {
        public string Type { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Because the element type is object, Newtonsoft fills this list with JToken values that
        /// callers must inspect themselves.
        /// </summary>
        public List<object> FeesEstimateErrorDetail { get; set; }
    }

    public class PriceToEstimateFees
    {
        public MoneyType ListingPrice { get; set; }
        public MoneyType Shipping { get; set; }
        public Points Points { get; set; }
    }

    public class FeeDetail
    {
        public string FeeType { get; set; }
        public MoneyType FeeAmount { get; set; }
        public MoneyType FeePromotion { get; set; }
        public MoneyType TaxAmount { get; set; }
        public MoneyType FinalFee { get; set; }
        public List<IncludedFeeDetail> IncludedFeeDetailList { get; set; }
    }

    public class IncludedFeeDetail
    {
        public string FeeType { get; set; }
        public MoneyType FeeAmount { get; set; }
        public MoneyType FeePromotion { get; set; }
        public MoneyType TaxAmount { get; set; }
        public MoneyType FinalFee { get; set; }
    }

    public class MoneyType
    {
        public string CurrencyCode { get; set; }
        /// <summary>
        /// A decimal keeps amounts such as 0.10 exact, where double arithmetic would leave rounding
        /// residue.
        /// </summary>
        public decimal Amount { get; set; }
    }
    
    public class Points
    {
        public int PointsNumber { get; set; }
        public MoneyType PointsMonetaryValue { get; set; }
    }
}
