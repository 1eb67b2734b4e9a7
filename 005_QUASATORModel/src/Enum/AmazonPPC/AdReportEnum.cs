/*
 * Defines the codes for ad status, statistics time range and targeting type. Each member has a
 * Description attribute that holds its display label.
 */
using System;
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    #region 状态

    /// <summary>
    /// The numbers are explicit, so a stored integer keeps its meaning even if the members are
    /// reordered. None = 0 is the value an unset field defaults to.
    /// </summary>
    public enum StatusEnum
    {
        [Description("空")]
        None = 0,

        [Description("已启动")]
        enabled=1,
        [Description("已暂停")]
        paused = 2,
        [Description("已归档")]
        archived = 3,
        [Description("draft")]
        pending = 4,
        [Description("draft")]
        draft =5,
    }

    #endregion

    #region 时间段

    /// <summary>
    /// The preset ranges run from 1 to 12, and Custom = 13 comes last.
    /// </summary>
    public enum StatisticsTimeTypeEnum
    {
        [Description("无")]
        None = 0,

        [Description("今天")]
        ToDay = 1,

        [Description("昨天")]
        YesterDay = 2,

        [Description("最近3天")]
        Last3Days = 3,

        [Description("最近7天")]
        Last7Days = 4,

        [Description("最近14天")]
        Last14Days = 5,

        [Description("最近30天")]
        Last30Days = 6,

        [Description("上周")]
        LastWeek=7,

        [Description("本月")]
        ThisMonth=8,

        [Description("上月")]
        LastMonth = 9,

        [Description("到目前为止的周总结")]
        Weekuntil = 10,

        [Description("到目前为止的月总结")]
        Monthuntil = 11,
        [Description("到目前为止的年总结")]
        Yeatuntil = 12,

        [Description("自定义")]
        Custom = 13
    }
    #endregion

    #region 定位方式

    /// <summary>
    /// As in the other enums here, None = 0 means no targeting type has been chosen.
    /// </summary>
    public enum TargetingTypeEnum
    {
        [Description("无")]
        None = 0,

        [Description("自动")]
        auto = 1,
        [Description("手动")]
        manual = 2,
    }
    #endregion
}
