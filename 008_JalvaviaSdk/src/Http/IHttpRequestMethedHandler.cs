/*
 * Contract for sending a request with a fixed HTTP verb, returning the raw RestSharp response
 * asynchronously.
 */
using RestSharp;
using System.Threading.Tasks;

namespace Jalvavia.Sdk.Http
{
    public interface IHttpRequestMethedHandler
    {
        IRestClient RestClient { get; }

        Task<IRestResponse> GetAsync(IRequest request);
        Task<IRestResponse> PostAsync(IRequest request);
        Task<IRestResponse> PutAsync(IRequest request);
        Task<IRestResponse> DeleteAsync(IRequest request);
    }
}
