/*
 * Preset date ranges for filters. None means nothing is selected, Custom means user-defined dates,
 * and the rest are fixed windows such as today, last 7 days or this month, numbered 2 to 10.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum DateTypeEnum
    {
        [Description("未选择")]
        None = 0,
        [Description("自定义")]
        Custom = 1,
        [Description("今天")]
        Tooday = 2,
        [Description("昨天")]
        YesterDay = 3,
        [Description("最近3天")]
        Last3Days = 4,
        [Description("最近7天")]
        Last7Days = 5,
        [Description("最近14天")]
        Last14Days = 6,
        [Description("最近30天")]
        Last30Days = 7,
        [Description("上周")]
        LastWeek = 8,
        [Description("上月")]
        LastMonth = 9,
        [Description("本月")]
        ThisMonth = 10,
    }
}
