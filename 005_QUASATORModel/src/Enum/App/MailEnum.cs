/*
 * Defines the mail filter options and the codes for the operating platform and the device
 * platform. Only the filter members carry Description labels.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.App
{
    //邮件检索
    public enum MailScreenEnum
    {
        /// <summary>
        /// None = 0 is the filter for all mail (全部), not an empty choice.
        /// </summary>
        [Description("全部")]
        None = 0,
        [Description("未读")]
        UnRead = 1,
        [Description("已发送")]
        HasBeenSent = 2,
        [Description("星标邮件")]
        StarMark=3,
        [Description("已读")]
        Read=4
    }

    public enum OperPlatformTypeEnum
    {
        WEB = 0,
        APP = 1,
        Jalvavia = 2
    }

    public enum PlatformTypeEnum
    {
        IOS = 0,
        AndRoid = 1,
        IPad = 2
    }
}
