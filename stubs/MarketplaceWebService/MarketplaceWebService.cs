// Replacement for the Amazon MWS Feeds and Reports client (MarketplaceWebService, which no package
// registry serves): the members that the callers use. They build the client and call none of
// its operations, so it holds its settings only.
namespace MarketplaceWebService
{
    public interface MarketplaceWebService
    {
    }

    public class MarketplaceWebServiceConfig
    {
        public string ServiceURL { get; set; }

        public string UserAgent { get; private set; }

        public void SetUserAgentHeader(string applicationName, string applicationVersion, string programmingLanguage, string[] additionalNameValuePairs)
        {
            UserAgent = applicationName + "/" + applicationVersion + " (Language=" + programmingLanguage + ")";
        }
    }

    public class MarketplaceWebServiceClient : MarketplaceWebService
    {
        private readonly string accessKey;
        private readonly string secretKey;
        private readonly MarketplaceWebServiceConfig config;

        public MarketplaceWebServiceClient(string accessKey, string secretKey, MarketplaceWebServiceConfig config)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            this.config = config;
        }
    }
}
