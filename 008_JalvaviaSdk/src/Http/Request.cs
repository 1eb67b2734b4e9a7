/*
 * RestSharp request that holds its access token, its config and a RestClient of its own built from
 * the same config.
 */
using RestSharp;
using Jalvavia.Sdk.Primitive.Config;

namespace Jalvavia.Sdk.Http
{
    public class Request : RestRequest, IRequest
    {
        #region PUBLIC_MEMBERS
        public string AccessToken { get; set; }
        public RestClient HttpRestClient { get; set; }

        public IRequestConfig RequestConfig { get; set; }
        #endregion PUBLIC_MEMBERS


        #region CONSTRUCTORS
        /// <summary>
        /// The config is stored so BasePolicy can read its authorization, service name and Accept
        /// values when headers are added.
        /// </summary>
        public Request(IRequestConfig config) : base()
        {
            this.HttpRestClient = new RestClient(config.BaseUrl);
            this.RequestConfig = config;
        }

        #endregion CONSTRUCTORS
    }
}
