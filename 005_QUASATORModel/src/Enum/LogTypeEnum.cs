/*
 * Log levels numbered in declaration order, from INFO at zero to ERROR at four.
 */
namespace QUASATOR.Model.Enum
{
    public enum LogTypeEnum
    {
        INFO = 0,
        DEBUG = 1,
        TRACK = 2,
        WARNING = 3,
        ERROR = 4,
    }
}
