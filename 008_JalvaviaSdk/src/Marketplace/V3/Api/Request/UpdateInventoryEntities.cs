/*
 * Builds an inventory update request. UpdateInventoryFilter serializes an optional UpdateInventory
 * as the JSON body and then copies the inherited access token and cursor onto the request.
 */
using Newtonsoft.Json;
using RestSharp;
using Jalvavia.Sdk.Extensions;
using Jalvavia.Sdk.Http;

namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    public class UpdateInventoryFilter : BaseFilter
    {
        public UpdateInventory ItemInventory { get; set; }

        public void FullfilRequest(IRequest request)
        {
            // When ItemInventory is null the request gets no body, only the token and cursor.
            if (ItemInventory != null)
            {
                string Filter = JsonConvert.SerializeObject(ItemInventory);
                request.AddParameter("application/json", Filter, ParameterType.RequestBody);
            }
            request.AccessToken = this.AccessToken;
            request.AddNextPageParameter(this.NextCursor);
        }
    }

    /// <summary>
    /// Serializes to {"sku": ..., "quantity": {"unit": ..., "amount": ...}}.
    /// </summary>
    public class UpdateInventory
    {
        [JsonProperty(PropertyName = "sku")]
        public string Sku { get; set; }

        [JsonProperty(PropertyName = "quantity")]
        public InventoryQuantity InventoryQuantity { get; set; }
    }

    public class InventoryQuantity
    {
        [JsonProperty(PropertyName = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// A whole-number quantity; fractional amounts cannot be expressed.
        /// </summary>
        [JsonProperty(PropertyName = "amount")]
        public int Amount { get; set; }
    }

}
