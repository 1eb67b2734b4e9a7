using System;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// API新增\修改投放
    /// </summary>
    public class CreateTargets
    {
        /// <summary>
        /// A plain long, so it is serialised as 0 on create rather than left out.
        /// </summary>
        public long targetId { get; set; }
        /// <summary>
        /// 广告活动ID
        /// </summary>
        public Nullable<long> campaignId { get; set; }
        /// <summary>
        /// 广告组ID
        /// </summary>
        public Nullable<long> adGroupId { get; set; }
        /// <summary>
        /// 投放类型  有效值："manual" | "auto" 
        /// </summary>
        public string expressionType { get; set; }
        /// <summary>
        /// bid ≥0 精确到2位小数, 如1.12等类似格式，不要列出这种格式：0.0122
        /// </summary>
        public Nullable<decimal> bid { get; set; }
        /// <summary>
        /// 状态，有效值：“enabled” | “paused” | “archived” 
        /// </summary>
        public string state { get; set; }
    }
}
