/*
 * True when the text parses as a date in the current culture; null gives false.
 */
using System;

namespace QUASATOR.Common
{
    /// <summary>
    /// 页面数据校验
    /// </summary>
    public static class PageValidate
    {
        public static bool IsDateTime(string value)
        {
            return DateTime.TryParse(value, out DateTime date);
        }
    }
}
