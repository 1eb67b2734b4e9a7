/*
 * Sends requests with a fixed HTTP verb through one RestClient built from the config's BaseUrl.
 * Each verb method overwrites request.Method and passes the request to the current RetryPolicy,
 * which adds headers, sends it and returns the response or throws. The policy starts as a
 * single-attempt OncePolicy and can be replaced at any time through the settable property.
 */
using System.Threading.Tasks;
using Jalvavia.Sdk.Http.Retry;
using Jalvavia.Sdk.Primitive.Config;
using RestSharp;

namespace Jalvavia.Sdk.Http
{
    public class Handler : IHttpRequestMethedHandler, IClientHttpHandler
    {
        #region PUBLIC_MEMBERS
        public IRetryPolicy RetryPolicy { get; set; }

        public IRestClient RestClient { get; }
        #endregion PUBLIC_MEMBERS

        public Handler(IRequestConfig requestConfig)
        {
            // With this default each call makes one attempt, and a caught HttpException is
            // rethrown.
            this.RetryPolicy = new OncePolicy();
            this.RestClient = new RestClient(requestConfig.BaseUrl);
        }

        #region PUBLIC_METHODS
        public async Task<IRestResponse> DeleteAsync(IRequest request)
        {
            // Whatever Method the caller set beforehand is replaced here; the other verb methods
            // do the same.
            request.Method = Method.DELETE;
            return await ExecuteAsync(RestClient, request);
        }

        public async Task<IRestResponse> GetAsync(IRequest request)
        {
            request.Method = Method.GET;
            return await ExecuteAsync(RestClient, request);
        }

        public async Task<IRestResponse> PostAsync(IRequest request)
        {
            request.Method = Method.POST;
            return await ExecuteAsync(RestClient, request);
        }

        public async Task<IRestResponse> PutAsync(IRequest request)
        {
            request.Method = Method.PUT;
            return await ExecuteAsync(RestClient, request);
        }

        #endregion PUBLIC_METHODS

        #region PRIVATE_METHODS
        private Task<IRestResponse> ExecuteAsync(IRestClient restClient, IRequest request)
        {
            // The policy receives the handler's own client, so every request is sent against the
            // BaseUrl given to the constructor.
            return RetryPolicy.GetResponse(restClient, request);
        }
        #endregion PRIVATE_METHODS
    }
}
