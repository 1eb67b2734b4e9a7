/*
 * Single-attempt policy: it runs ExecuteOnce once and returns the stored response, or throws the
 * stored exception.
 */
using RestSharp;
using System.Threading.Tasks;

namespace Jalvavia.Sdk.Http.Retry
{
    public class OncePolicy : BasePolicy
    {
        public async override Task<IRestResponse> GetResponse(IRestClient restClient, IRequest request)
        {
            var executionResult = await ExecuteOnce(restClient, request);

            if (executionResult)
                return response;
            else
                throw latestException;
        }
    }
}
