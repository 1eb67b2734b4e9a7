/*
 * Paged request for the detail rows of one rule, selected by RuleID.
 */
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class QueryTimeAdAdjustmentRulesDetailListReq:AdvertPageBaseReq
    {
        public string RuleID { get; set; }
    }
}
