namespace QUASATOR.Model.Response.AmazonPPC
{
    /// <summary>
    /// Property names match the OAuth token response fields. expires_in stays a string and is
    /// parsed to fill the int ExpiresIn on Amazon_AdAccount.
    /// </summary>
    public class AuthorizationResponse
    {
        /// <summary>访问令牌
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 可用于通过交换获取访问令牌的刷新令牌
        /// [fresh token]
        /// </summary>
        public string refresh_token { get; set; }

        /// <summary>
        /// 令牌类型
        /// </summary>
        public string token_type { get; set; }

        /// <summary>
        /// 过期时间
        /// 3600
        /// </summary>
        public string expires_in { get; set; }
    }

}
