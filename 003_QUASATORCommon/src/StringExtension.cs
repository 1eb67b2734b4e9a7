using System;

namespace QUASATOR.Common
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// The login token of a value: the value encrypted by AES256Cipher with the ScretKey setting
        /// (32 characters), as upper-case hex. The same value always gives the same token.
        /// </summary>
        public static string ToAesEncryptCodeKey(this string value)
        {
            byte[] cipher = Convert.FromBase64String(AES256Cipher.AES_encrypt(value, SettingConfigHelper.GetSettingConfig("ScretKey")));
            return BitConverter.ToString(cipher).Replace("-", "");
        }
    }
}
