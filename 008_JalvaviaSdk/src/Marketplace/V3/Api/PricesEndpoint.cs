/*
 * Sends a price update to v3/price through the shared ApiClient and returns the parsed reply.
 */
using System.Threading.Tasks;
using Jalvavia.Domain.Response;
using Jalvavia.Sdk.Marketplace.V3.Api.Request;

namespace Jalvavia.Sdk.Marketplace.V3.Api
{
    public class PricesEndpoint
    {
        private readonly ApiClient apiClient;

        public PricesEndpoint(ApiClient apiClient)
        {
            this.apiClient = apiClient;
        }

        /// <summary>
        /// Sends the filter's price as the body with the filter's access token.
        /// </summary>
        public async Task<ItemPriceResponse> UpdatePrice(PricesFilter filter)
        {
            var request = apiClient.CreateRequest("v3/price");
            // This must run before PutAsync, because the filter writes the body and the token onto
            // the request.
            filter.FullfilRequest(request);
            var response = await apiClient.HttpHandler.PutAsync(request);
            // A reply that is not a success becomes an ApiException rather than a null result.
            return apiClient.ReadResponse<ItemPriceResponse>(response);
        }
    }
}
