/*
 * Entries for the keyword lists of SBBidrecommendationsResponse. A success holds the
 * recommendation id and bid range for the keyword sent; an error holds a code and details for it.
 */
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class SBkeywordsBidsRecommendationSuccessResults
    {
        /// <summary>
        /// 竞价建议ID
        /// </summary>
        public string recommendationId { get; set; }
        /// <summary>
        /// 最低竞价建议，最高竞价建议，推荐出价
        /// </summary>
        public RecommendedBidResponse recommendedBid { get; set; }
        public SBBidRecommendationKeyword keyword { get; set; }
        /// <summary>
        /// 建议顺序参考索引
        /// </summary>
        public string keywordIndex { get; set; }
    }
    public class SBkeywordsBidsRecommendationErrorResults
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
        /// This is a public field, not a property, so only serializers that include fields read or
        /// write it.
        /// </summary>
        public SBBidRecommendationKeyword keyword;
        /// <summary>
        /// This index is a decimal, while the success entry's keywordIndex is a string, so matching
        /// the two needs a conversion.
        /// </summary>
        public decimal keywordIndex { get; set; }
    }
}
