/*
 * Basic operation kinds. Add is zero, so an unset field means Add.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum BaseOperateTypeEnum
    {
        [Description("创建")]
        Add = 0,
        [Description("修改")]
        Edit = 1,
        [Description("删除")]
        Del = 2,
    }
}
