using System;
using System.Web;
using QUASATOR.Common.Method;

namespace QUASATOR.Common
{
    /// <summary>
    /// 字符串帮助类
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True for null, DBNull, and a value whose text is empty or only white space.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Trim().Length == 0;
        }

        public static bool IsNotNull(this object value)
        {
            return !IsNull(value);
        }

        /// <summary>
        /// The value's text, or "" for null and DBNull.
        /// </summary>
        public static string NullToString(this object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// The value's text, or defaultValue when IsNull holds.
        /// </summary>
        public static string NullToString(this object value, string defaultValue)
        {
            return IsNull(value) ? defaultValue : value.ToString();
        }

        public static string NullToStringTrim(this object value)
        {
            return NullToString(value).Trim();
        }

        public static string RemoveBlankBetweenInput(string input)
        {
            return InputCheck.RemoveBlankBetweenInput(input);
        }

        public static string HTMLDecode(string html)
        {
            return HttpUtility.HtmlDecode(html);
        }
    }
}
