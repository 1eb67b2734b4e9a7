/*
 * Mail actions: moving to a folder, setting or clearing a star, deleting, marking read or unread,
 * and setting the reply state as answered, unanswered or no reply needed. MoveBox is zero.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum OperateMailsAttributeEnum
    {
        [Description("移动目录")]
        MoveBox = 0,
        [Description("设置星标")]
        SetupStarMark = 1,
        [Description("取消星标")]
        CancelStarMark = 2,
        [Description("删除邮件")]
        DeleteMail = 3,
        [Description("未读")]
        UnRead = 4,
        [Description("已读")]
        Read = 5,
        [Description("无需回复")]
        MarkNoReplyRequired = 6,
        [Description("已回复")]
        Reply = 7,
        [Description("未回复")]
        NoReply = 8,
    }
}
