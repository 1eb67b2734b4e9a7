/*
 * Ad product types. sp is zero and None is 3, so an unset field means sp.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum CampaignTypeEnum
    {
        [Description("sponsoredProducts")]
        sp = 0,
        [Description("sponsoredbrands")]
        sb = 1,
        [Description("sponsoreddisplay")]
        sd = 2,
        [Description("空")]
        None = 3,
    }
}
