/*
 * Bid recommendation result split into four lists: successes and errors for keywords, and
 * successes and errors for targets. Each entry carries a request index, so results can be matched
 * back to what was sent. The lists are never initialized, so any list left unset is null.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class SBBidrecommendationsResponse
    {
        /// <summary>
        /// 关键字成功时使用
        /// </summary>
        public List<SBkeywordsBidsRecommendationSuccessResults> keywordsBidsRecommendationSuccessResults { get; set; }
        /// <summary>
        /// 关键字失败时使用
        /// </summary>
        public List<SBkeywordsBidsRecommendationErrorResults> keywordsBidsRecommendationErrorResults { get; set; }

        /// <summary>
        /// 投放成功时使用
        /// </summary>
        public List<SBtargetsBidsRecommendationSuccessResults> targetsBidsRecommendationSuccessResults { get; set; }
        /// <summary>
        /// 投放失败时使用
        /// </summary>
        public List<SBtargetsBidsRecommendationErrorResults> targetsBidsRecommendationErrorResults { get; set; }
    }
}
