namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    /// <summary>
    /// Common error fields plus requestId. Derived responses are only useful for tracing when
    /// requestId is filled.
    /// </summary>
    public class APIResponseBase
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误详细
        /// </summary>
        public string details { get; set; }
        /// <summary>
        /// 错误说明
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// API请求ID
        /// </summary>
        public string requestId { get; set; }
    }
}
