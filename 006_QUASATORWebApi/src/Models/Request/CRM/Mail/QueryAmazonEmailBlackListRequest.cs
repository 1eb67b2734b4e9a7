using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// Unlike the other requests, this one derives from QUASATOR.Model.PageBaseModelRequest, not from
    /// PageBaseRequest.
    /// </summary>
    public class QueryAmazonEmailBlackListRequest : QUASATOR.Model.PageBaseModelRequest
    {
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 来源类型
        /// </summary>
        public string SourceType { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string DateFrom { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string DateTo { get; set; }
        /// <summary>
        /// 标记邮箱是否导出,导出完毕状态为 false
        /// </summary>
        public bool IsExport { get; set; }
    }
}
