using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using System;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    /// <summary>
    /// API新增关键字返回实体
    /// </summary>
    public class APIKeywordsResponse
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
        /// 成功表示的标示
        /// </summary>
        public string keywordId { get; set; }
    }
    /// <summary>
    /// Per-item result of a target call. targetId is nullable, so a failed item can come back with
    /// only code and description.
    /// </summary>
    public class APITargetsResponse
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
        /// 成功表示的标示
        /// </summary>
        public Nullable<long> targetId { get; set; }
    }
}
