using System;
using System.Security.Cryptography;
using System.Text;

namespace QUASATOR.Common
{
    /// <summary>
    /// AES-256 (ECB, PKCS7) with a key of 32 UTF-8 bytes; cipher text is Base64. The request
    /// filters check the sign header with it: the sign is the _t header encrypted with the SginKey
    /// setting.
    /// </summary>
    public static class AES256Cipher
    {
        public static string AES_encrypt(string text, string key)
        {
            byte[] input = Encoding.UTF8.GetBytes(text);
            using (Aes aes = CreateAes(key))
            {
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        public static string AES_decrypt(string text, string key)
        {
            byte[] input = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
