using System;
using System.Configuration;
using System.Text;
using Jalvavia.Sdk.Primitive.Config;

namespace Jalvavia.Sdk.Primitive
{
    /// <summary>
    /// A seller's client credentials; the API address comes from the JalvaviaApiUrl setting.
    /// </summary>
    public class BaseConfig : IRequestConfig
    {
        public string BaseUrl { get; set; }
        public string ServiceName { get; } = "Jalvavia Marketplace";
        public string UserAgent { get; } = "Jalvavia.Sdk";
        public int RequestTimeoutMs { get; } = 60000;
        public string Accept { get; } = "application/json";
        public string ClientId { get; }
        public string ClientSecret { get; }

        public BaseConfig(string clientId, string clientSecret)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            BaseUrl = ConfigurationManager.AppSettings["JalvaviaApiUrl"];
        }

        /// <summary>
        /// HTTP Basic credentials built from the client id and secret.
        /// </summary>
        public string GetAuthorization()
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":" + ClientSecret));
        }
    }
}
