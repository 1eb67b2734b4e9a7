/*
 * Export kinds for advert operation and history logs. Unset means AdvertOperateLog.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum BussinessExportTypeEnum
    {
        [Description("广告操作日志导出")]
        AdvertOperateLog = 0,
        [Description("广告历史日志导出")]
        AdvertHistoryLog = 1,
    }
}
