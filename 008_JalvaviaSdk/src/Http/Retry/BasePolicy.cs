/*
 * Shared base for retry policies. ExecuteOnce adds the headers, sets a 60-second timeout and sends
 * the request, leaving either the response or the caught HttpException in the protected fields and
 * returning which one was stored. A subclass's GetResponse calls ExecuteOnce and then reads the
 * field that the returned bool selects.
 */
using RestSharp;
using System;
using System.Threading.Tasks;
using Jalvavia.Sdk.Extensions;
using Jalvavia.Sdk.Http.Exception;

namespace Jalvavia.Sdk.Http.Retry
{
    public abstract class BasePolicy : IRetryPolicy
    {
        #region MEMBERS
        protected IRestResponse response;
        protected System.Exception latestException;
        #endregion MEMBERS

        public abstract Task<IRestResponse> GetResponse(IRestClient restClient, IRequest request);

        protected async Task<bool> ExecuteOnce(IRestClient restClient, IRequest request)
        {
            try
            {
                request.AddJalvaviaHeaders(request.RequestConfig, request.AccessToken);
                request.Timeout = 60000;
                // Any reply, including a 4xx or 5xx status, lands here and returns true, so
                // callers must check the status, for example with IsSuccessful.
                response = await restClient.ExecuteTaskAsync(request);
                return true;
            }
            catch (HttpException ex)
            {
                latestException = ex;
                return false;
            }
        }
    }
}
