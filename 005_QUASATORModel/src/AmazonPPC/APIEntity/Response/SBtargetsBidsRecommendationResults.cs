/*
 * Entries for the target lists of SBBidrecommendationsResponse. A success gives the recommended
 * bid range for the expressions sent; an error gives a code and details.
 */
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class SBtargetsBidsRecommendationSuccessResults
    {
        /// <summary>
        /// 竞价建议ID
        /// </summary>
        public string recommendationId { get; set; }
        /// <summary>
        /// 最低竞价建议，最高竞价建议，推荐出价
        /// </summary>
        public RecommendedBidResponse recommendedBid { get; set; }
        public List<BidExpressions> targets { get; set; }
        /// <summary>
        /// 建议顺序参考索引
        /// </summary>
        public decimal targetsIndex { get; set; }
    }
    public class SBtargetsBidsRecommendationErrorResults
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误说明
        /// </summary>
        public string details { get; set; }
        /// <summary>
        /// This is a public field, not a property, so serializers that skip fields leave it null.
        /// </summary>
        public List<BidExpressions> targets;
        /// <summary>
        /// The error entry names its index keywordIndex, while the success entry names it
        /// targetsIndex.
        /// </summary>
        public decimal keywordIndex { get; set; }
    }
}
