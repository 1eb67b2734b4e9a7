namespace QUASATOR.Common
{
    /// <summary>
    /// AES-256 for stored account secrets, the same cipher as AES256Cipher.
    /// </summary>
    public static class AesUtil
    {
        /// <summary>
        /// The key the Jalvavia account business encrypts the secrets with.
        /// </summary>
        private const string DefaultKey = "YOUR_AES256_KEY_PLACEHOLDER_32CH";

        public static string Aes256Encrypt(string text, string key)
        {
            return AES256Cipher.AES_encrypt(text, key);
        }

        public static string Aes256Decrypt(string text, string key = DefaultKey)
        {
            return AES256Cipher.AES_decrypt(text, key);
        }
    }
}
