/*
 * Advertising operation kinds: add, update, delete and portfolio binding. None is zero.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum OperateTypeEnum
    {
        [Description("空")]
        None = 0,
        [Description("创建")]
        Add = 1,
        [Description("修改")]
        Update = 2,
        [Description("删除")]
        Delete = 3,
        [Description("绑定组合")]
        BindPortfolioIn = 4,
    }
}
