using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    /// <summary>
    /// 广告组
    /// </summary>
    public class AdGroupsReq
    {
        /// <summary>
        /// 编号主键
        /// </summary>
        public string adGroupId { get; set; }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 默认竞价
        /// </summary>
        public string defaultBid { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public StatusEnum State { get; set; }

    }
}
