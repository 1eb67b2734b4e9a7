/*
 * Holds the token endpoint's reply: access and refresh tokens with type and lifetime on success,
 * or an error code and description on failure.
 */
namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// 授权响应信息
    /// </summary>
    public class AuthorizationResponse
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
    }

    public class AuthorizationErrorResponse
    {
        public string error_description { get; set; }
        public string error { get; set; }
    }
}
