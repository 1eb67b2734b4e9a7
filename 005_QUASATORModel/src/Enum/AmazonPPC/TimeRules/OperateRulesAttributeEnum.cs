using System;
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC.TimeRules
{
    /// <summary>
    /// Unlike the status enum, Enabled is 0 here, so an unset value reads as the enable action.
    /// </summary>
    public enum OperateRulesAttributeEnum
    {
        /// <summary>
        /// 启动
        /// </summary>
        [Description("启动")]
        Enabled = 0,

        /// <summary>
        /// 暂停
        /// </summary>
        [Description("暂停")]
        Paused = 1,

        /// <summary>
        ///删除
        /// </summary>
        [Description("删除")]
        Delete = 2,
    }
}
