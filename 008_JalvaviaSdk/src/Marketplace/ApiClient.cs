using Newtonsoft.Json;
using RestSharp;
using Jalvavia.Sdk.Extensions;
using Jalvavia.Sdk.Http;
using Jalvavia.Sdk.Marketplace.Exception;
using Jalvavia.Sdk.Primitive.Config;

namespace Jalvavia.Sdk.Marketplace
{
    /// <summary>
    /// Joins a config to the Http handler through which the endpoints send their requests.
    /// </summary>
    public class ApiClient
    {
        public IRequestConfig Config { get; }

        public IHttpRequestMethedHandler HttpHandler { get; }

        public ApiClient(IRequestConfig config)
        {
            Config = config;
            HttpHandler = new Handler(config);
        }

        public IRequest CreateRequest(string resource)
        {
            return new Request(Config) { Resource = resource };
        }

        /// <summary>
        /// Reads the body as T, or throws ApiException when the reply is not a success.
        /// </summary>
        public T ReadResponse<T>(IRestResponse response)
        {
            if (!RestRequetExtension.IsSuccessful(response))
                throw ApiException.Factory(response);
            return JsonConvert.DeserializeObject<T>(response.Content);
        }
    }
}
