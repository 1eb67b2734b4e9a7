/*
 * Object kinds a rule applies to. The numbering differs from AdvertApiTypeEnum, where adGroups is
 * 4, so values cannot be cast between the two.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum AdverRulesTypeEnum
    {
        [Description("无")]
        None = 0,
        [Description("广告组合")]
        portfolios = 1,
        [Description("广告活动")]
        campaigns = 2,
        [Description("广告组")]
        adGroups = 3,
        [Description("关键字")]
        keywords = 4,
        [Description("产品广告")]
        productAds = 5,
    }
}
