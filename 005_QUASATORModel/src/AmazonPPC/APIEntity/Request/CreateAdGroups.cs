using System;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// API新增广告组
    /// </summary>
    public class CreateAdGroups
    {
        /// <summary>
        /// Left null on create and set on update.
        /// </summary>
        public Nullable<long> adGroupId { get; set; }
        /// <summary>
        /// 广告组名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 所属广告活动ID
        /// </summary>
        public long campaignId { get; set; }
        /// <summary>
        /// 默认竞价   本数据需精确到2位小数，如1.12,不能出现0.012这种数字
        /// </summary>
        public Nullable<decimal> defaultBid { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
    }
}
