/*
 * Unpaged lookup keyed by profile and campaign id strings. campaignType defaults to sp, its zero
 * member.
 */
using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class QueryTargetingReq
    {
        public string ProfileId { get; set; }
        public string CampaignId { get; set; }
        public CampaignTypeEnum campaignType { get; set; }
    }
}
