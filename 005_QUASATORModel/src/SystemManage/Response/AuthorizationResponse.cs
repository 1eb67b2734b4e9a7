/*
 * Property names match the standard OAuth 2.0 token response fields; expires_in is held as a
 * string, not a number.
 */
namespace QUASATOR.Model.SystemManage.Response
{
    public class AuthorizationResponse
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
    }
}
