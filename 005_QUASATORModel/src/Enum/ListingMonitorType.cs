/*
 * Listing monitor kinds. ReviewMonitor is zero, so an unset field means review monitoring.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum ListingMonitorType
    {
        [Description("Review监控")]
        ReviewMonitor = 0,
        [Description("关键词监控")]
        KeywordsMonitor = 1,
        [Description("跟卖监控")]
        PreventFollow = 2,
    }
}
