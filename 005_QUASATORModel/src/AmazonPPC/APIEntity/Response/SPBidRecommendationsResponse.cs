/*
 * Bid suggestions returned per keyword, and per ad group as a list of target recommendations. Each
 * target recommendation pairs its expressions with a SuggestedBidInfo range, or with a code and
 * description.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class BidRecommendationsResponse
    {
        public long adGroupId { get; set; }
        public long keywordId { get; set; }
        public SuggestedBidInfo suggestedBid { get; set; }
    }
    public class bidTargetsRecommendationsResponse
    {
        public long adGroupId { get; set; }
        public List<Targetrecommendations> recommendations { get; set; }
    }
    public class Targetrecommendations
    {
        public string code { get; set; }
        public string description { get; set; }
        public List<QUASATOR.Model.AmazonPPC.APIEntity.Request.BidExpressions> expression { get; set; }
        public SuggestedBidInfo suggestedBid { get; set; }
    }
}
