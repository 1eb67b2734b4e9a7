/*
 * Request bodies for bid recommendations. BidRecommendationsRequest names a campaign by id and
 * carries targets and keywords, while SDBidRecommendationsRequest names an ad group and carries
 * expressions. Both describe each target as a BidExpressions type and value pair.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    public class BidRecommendationsRequest
    {
        public long campaignId { get; set; }
        public List<BidExpressions> targets { get; set; }
        public List<SBBidRecommendationKeyword> keywords { get; set; }
    }
    public class SDBidRecommendationsRequest
    {
        public long adGroupId { get; set; }
        public List<BidExpressions> expressions { get; set; }
    }
    public class BidExpressions
    {
        /// <summary>
        /// 类型，如：“asinSamePrice”
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// value,取值根据type不同而不同,同上
        /// </summary>
        public string value { get; set; }
    }
}
