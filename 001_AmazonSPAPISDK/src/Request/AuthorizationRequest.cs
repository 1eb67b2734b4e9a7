using Newtonsoft.Json;

namespace AmazonSPAPISDK.Request
{
    /// <summary>
    /// Body of the Login with Amazon token request; members left null are not sent.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class AuthorizationRequest
    {
        public string grant_type { get; set; }
        public string refresh_token { get; set; }
        public string scope { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
    }
}
