/*
 * Read-only view of a response: its status, a success flag and the body read asynchronously.
 */
using RestSharp;
using System.Net;
using System.Threading.Tasks;

namespace Jalvavia.Sdk.Http
{
    public interface IResponse
    {
        HttpStatusCode StatusCode { get; }
        bool IsSuccessful { get; }

        Task<string> GetPayloadAsString();
    }
}
