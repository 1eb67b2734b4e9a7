/*
 * Client application kinds with display descriptions. None is zero and stands for an unknown
 * application, so unset values read as unknown.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum ApplicationEnum
    {
        [Description("未知")]
        None = 0,
        [Description("ERP系统")]
        SellingExpress = 1,
        [Description("WebService")]
        WebService = 2,
        [Description("SellingExpressApi")]
        SellingExpressApi = 3,
        [Description("SellingExpressAppApi")]
        SellingExpressAppApi = 4,
    }
}
