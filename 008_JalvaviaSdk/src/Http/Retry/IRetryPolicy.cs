/*
 * Contract for a strategy that turns a client and a request into a response.
 */
using RestSharp;
using System.Threading.Tasks;

namespace Jalvavia.Sdk.Http.Retry
{
    public interface IRetryPolicy
    {
        Task<IRestResponse> GetResponse(IRestClient restClient, IRequest request);
    }
}
