/*
 * Token response shape with access_token, expires_in (seconds under OAuth 2.0), refresh_token and
 * scope, plus the openid and unionid strings.
 */
namespace QUASATOR.Model
{
    public class WeChatLoginData
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string refresh_token { get; set; }
        public string openid { get; set; }
        /// <summary>
        /// snsapi_login
        /// </summary>
        public string scope { get; set; }
        public string unionid { get; set; }
    }
}
