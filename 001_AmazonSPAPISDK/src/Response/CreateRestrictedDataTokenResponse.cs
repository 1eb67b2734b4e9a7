/*
 * Holds a restricted data token and its optional lifetime in seconds.
 */
namespace AmazonSPAPISDK.Response
{
    public class CreateRestrictedDataTokenResponse
    {
        public string restrictedDataToken { get; set; }
        public int? expiresIn { get; set; }
    }
}
