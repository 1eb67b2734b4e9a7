using AmazonSPAPISDK.MerchantFulfillment.Request;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Request
{
    /// <summary>
    /// Names the kind of identifier in IdValue; FeesEstimateByIdRequest carries it as a string.
    /// </summary>
    public enum IdType
    {
        ASIN,
        SellerSKU
    }

    /// <summary>
    /// The list serializes under the singular key "FeesEstimateByIdRequest", not the property name.
    /// </summary>
    public class GetMyFeesEstimatesRequest
    {
        [JsonProperty(PropertyName = "FeesEstimateByIdRequest")]
        public List<FeesEstimateByIdRequest> FeesEstimateByIdRequests { get; set; }

    }

    /// <summary>
    /// IdType should hold an IdType enum name, such as ASIN or SellerSKU.
    /// </summary>
    public class FeesEstimateByIdRequest
    {
        public FeesEstimateRequest FeesEstimateRequest { get; set; }
        public string IdType { get; set; }
        public string IdValue { get; set; }

    }

    /// <summary>
    /// What the fees are estimated for: the price, the marketplace and whether Amazon fulfils it.
    /// OptionalFulfillmentProgram holds an OptionalFulfillmentProgram name, such as FBA_CORE.
    /// </summary>
    public class FeesEstimateRequest
    {
        public string MarketplaceId { get; set; }
        public bool IsAmazonFulfilled { get; set; }
        public Response.PriceToEstimateFees PriceToEstimateFees { get; set; }
        public string Identifier { get; set; }
        public string OptionalFulfillmentProgram { get; set; }
    }
}
