using QUASATOR.Model.AmazonPPC.APIEntity.Request;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    /// <summary>
    /// Bid suggestion range. rangeStart is the low bound and rangeEnd the high bound.
    /// </summary>
    public class RecommendedBidResponse
    {
        /// <summary>
        /// 最高竞价建议
        /// </summary>
        public decimal rangeEnd { get; set; }
        /// <summary>
        /// 最低竞价建议
        /// </summary>
        public decimal rangeStart { get; set; }
        /// <summary>
        /// 推荐出价
        /// </summary>
        public decimal recommended { get; set; }
    }
}
