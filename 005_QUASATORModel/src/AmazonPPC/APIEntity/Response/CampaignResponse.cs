/*
 * Adds a campaignId to the shared API error and request-id fields.
 */
namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class CampaignResponse: APIResponseBase
    {
        /// <summary>
        /// 成功表示的标示
        /// </summary>
        public long campaignId { get; set; }
    }
}
