namespace QUASATOR.Model
{
    /// <summary>
    /// Result of looking up a WeChat UnionID. UserID is meaningful only when IsBind is true.
    /// </summary>
    public class SystemWechatAccount
    {
        /// <summary>
        /// 是否绑定账号
        /// </summary>
        public bool IsBind { get; set; }
        /// <summary>
        /// 绑定账号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 互联UnionID
        /// </summary>
        public string UnionID { get; set; }
    }
}
