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
}
