using System;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// API新增\修改关键字
    /// </summary>
    public class CreateKeywords
    {
        /// <summary>
        /// Null on create and set on update.
        /// </summary>
        public Nullable<long> keywordId { get; set; }

        /// <summary>
        /// 关键词，不可超过80个字符
        /// </summary>
        public string keywordText { get; set; }
        /// <summary>
        /// 匹配方式，有效值为 exact,phrase,broad
        /// </summary>
        public string matchType { get; set; }
        /// <summary>
        /// 广告活动ID
        /// </summary>
        public Nullable<long> campaignId { get; set; }
        /// <summary>
        /// 广告组ID
        /// </summary>
        public Nullable<long> adGroupId { get; set; }

        /// <summary>
        /// SD 投放类型，有效值为auto，manual
        /// </summary>
        public string expressionType { get; set; }
        /// <summary>
        /// bid&gt;=0，精确到2位小数, 如12.01等类似格式，不要造出0.0122这种格式出来
        /// </summary>
        public Nullable<decimal> bid { get; set; }
        /// <summary>
        /// 状态值，有效值：“enabled”，“paused”，“archived”
        /// </summary>
        public string state { get; set; }
    }
}
