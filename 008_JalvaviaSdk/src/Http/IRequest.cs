/*
 * RestSharp request that also carries the access token and config that BasePolicy reads to build
 * headers.
 */
using RestSharp;
using Jalvavia.Sdk.Primitive.Config;

namespace Jalvavia.Sdk.Http
{
    public interface IRequest : IRestRequest
    {

        string AccessToken { get; set; }
        IRequestConfig RequestConfig { get; set; }

    }
}
