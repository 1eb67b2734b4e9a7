using System;

namespace QUASATOR.Common
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// The login token of a value: the value encrypted by AES256Cipher, as upper-case hex, with
        /// the server's ScretKey setting padded with spaces, or cut, to 32 characters. The same
        /// value always gives the same token.
        /// </summary>
        public static string ToAesEncryptCodeKey(this string value)
        {
            string key = SettingConfigHelper.GetSettingConfig("ScretKey").PadRight(32).Substring(0, 32);
            byte[] cipher = Convert.FromBase64String(AES256Cipher.AES_encrypt(value, key));
            return BitConverter.ToString(cipher).Replace("-", "");
        }
    }
}
