/*
 * Fetches a marketplace access token through the shared ApiClient and stamps it with a local
 * expiry time.
 */
using System;
using System.Threading.Tasks;
using Jalvavia.Domain.Response;

namespace Jalvavia.Sdk.Marketplace.V3.Api
{
    public class AuthenticationEndpoint
    {
        private readonly ApiClient apiClient;

        public AuthenticationEndpoint(ApiClient apiClient)
        {
            this.apiClient = apiClient;
        }

        /// <summary>
        /// Trades the client credentials for an access token; ExpiresDateTime is now plus
        /// expires_in seconds.
        /// </summary>
        public async Task<AccessTokenInfo> GetAccessToken()
        {
            var request = apiClient.CreateRequest("v3/token");
            request.AddParameter("grant_type", "client_credentials");
            var response = await apiClient.HttpHandler.PostAsync(request);
            // A reply that is not a success throws ApiException here, so the expiry below is set
            // only on a parsed token.
            var accessTokenInfo = apiClient.ReadResponse<AccessTokenInfo>(response);
            // DateTime.Now is local time, so an expires_in of 900 read at 10:00:00 gives 10:15:00
            // local; checks against it must use local time too.
            accessTokenInfo.ExpiresDateTime = DateTime.Now.AddSeconds(accessTokenInfo.ExpiresIn);
            return accessTokenInfo;
        }
    }
}
