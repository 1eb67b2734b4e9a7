using System.Text.RegularExpressions;

namespace QUASATOR.Common
{
    /// <summary>
    /// 校验帮助类
    /// </summary>
    public static class CheckHelper
    {
        /// <summary>
        /// True for an address of the form name@domain.tld; an empty value is valid only when
        /// allowEmpty is set.
        /// </summary>
        public static bool IsEmail(string email, bool allowEmpty)
        {
            if (string.IsNullOrEmpty(email))
            {
                return allowEmpty;
            }
            return Regex.IsMatch(email.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }
    }
}
