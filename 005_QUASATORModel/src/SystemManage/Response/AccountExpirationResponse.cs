namespace QUASATOR.Model.SystemManage.Response
{
    /// <summary>
    /// Expiry status of one platform seller account; time and validity travel as strings.
    /// </summary>
    public class AccountExpirationResponse
    {
        /// <summary>
        /// 平台
        /// </summary>
        public string Pslatform { get; set; }
        /// <summary>
        /// sellerid
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string ExpirationTime { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValid { get; set; }
    }
}
