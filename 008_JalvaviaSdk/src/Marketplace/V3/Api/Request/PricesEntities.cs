/*
 * Builds a price update request. PricesFilter serializes an optional JalvaviaItemsPrice as the
 * JSON body, then copies the inherited access token and cursor onto the request. Pricing and
 * CurrentPrice have no JsonProperty attributes, so Newtonsoft writes their names as declared.
 */
using Newtonsoft.Json;
using RestSharp;
using System.Collections.Generic;
using Jalvavia.Sdk.Extensions;
using Jalvavia.Sdk.Http;

namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    public class PricesFilter : BaseFilter
    {
        public JalvaviaItemsPrice ItemsPrice;

        /// <summary>
        /// Call this before handing the request to Handler, because BasePolicy reads
        /// request.AccessToken when it adds headers.
        /// </summary>
        public void FullfilRequest(IRequest request)
        {
            if (ItemsPrice != null)
            {
                string Filter = JsonConvert.SerializeObject(ItemsPrice);
                // The JSON is sent as the request body; when ItemsPrice is null no body is added.
                request.AddParameter("application/json", Filter, ParameterType.RequestBody);
            }
            request.AccessToken = this.AccessToken;
            // A null or empty NextCursor adds nothing.
            request.AddNextPageParameter(this.NextCursor);
        }
    }

    public class JalvaviaItemsPrice
    {
        [JsonProperty(PropertyName = "offerId")]
        public string OfferId { get; set; }

        [JsonProperty(PropertyName = "sku")]
        public string Sku { get; set; }

        [JsonProperty(PropertyName = "replaceAll")]
        public string ReplaceAll { get; set; }

        [JsonProperty(PropertyName = "pricing")]
        public List<Pricing> PricingList { get; set; }
    }

    public class Pricing
    {
        public string currentPriceType { get; set; }

        public CurrentPrice currentPrice { get; set; }
    }

    public class CurrentPrice
    {
        public string currency { get; set; }

        public decimal amount { get; set; }
    }

    public class ComparisonPrice
    {
        public string Currency { get; set; }

        public decimal Amount { get; set; }
    }
}
