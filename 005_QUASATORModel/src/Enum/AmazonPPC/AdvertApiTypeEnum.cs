/*
 * Kinds of advertising API object, each with display text in its Description. None is zero, so an
 * unset field means none.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum AdvertApiTypeEnum
    {
        [Description("无")]
        None = 0,
        [Description("广告组合")]
        portfolios = 1,
        [Description("广告活动")]
        campaigns = 2,
        [Description("广告位")]
        placement = 3,
        [Description("广告组")]
        adGroups = 4,
        [Description("关键字")]
        keywords = 5,
        [Description("产品广告")]
        productAds = 6,
        /// <summary>
        /// This member shares its description with negativeKeywords, so the description text alone
        /// cannot tell the two apart.
        /// </summary>
        [Description("广告否定关键字")]
        campaignNegativeKeywords = 7,
        [Description("广告否定关键字")]
        negativeKeywords = 8,
        [Description("投放")]
        targets = 9,
        [Description("否定投放")]
        negativeTargets = 10,
    }
}
