/*
 * Advert module kinds, paired with a module id to scope log queries. Unset values read as None.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum AdvertModuleTypeEnum
    {
        [Description("无")]
        None = 0,
        [Description("广告活动")]
        Campaigns = 1,
        [Description("广告组")]
        AdGroups = 2,
        [Description("广告")]
        Advert = 3,
        [Description("关键字")]
        KeyWords = 4,
        [Description("规则")]
        Rule = 5,
    }
}
