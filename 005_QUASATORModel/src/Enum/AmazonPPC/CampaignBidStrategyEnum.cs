/*
 * Bid strategies whose nonzero member names match the strategy strings that CampaignBidStrategy
 * lists. None is zero.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum CampaignBidStrategyEnum
    {
        [Description("无")]
        None = 0,
        [Description("动态竞价–只降低")]
        legacyForSales = 1,
        [Description("动态竞价–提高和降低")]
        autoForSales = 2,
        [Description("固定竞价")]
        manual = 3,
    }
}
