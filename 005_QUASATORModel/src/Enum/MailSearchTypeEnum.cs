/*
 * Field that a mail search matches: subject, order id, sender name, sender address or recipient.
 * Subject is zero.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum MailSearchTypeEnum
    {
        [Description("主题")]
        Subject = 0,
        [Description("订单号")]
        OrderID = 1,
        [Description("发件人")]
        MailFromName = 2,
        [Description("发件人邮箱")]
        MailFrom = 3,
        [Description("收件人")]
        MailTo = 4,
    }
}
