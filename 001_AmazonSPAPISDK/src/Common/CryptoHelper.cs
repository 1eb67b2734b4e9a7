using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace AmazonSPAPISDK.Common
{
    /// <summary>
    /// AES for report and feed documents, with the key and vector the document reply gives. The
    /// cipher mode is the document's standard when that names a mode (CBC, ECB ...), else CBC;
    /// padding is PKCS7.
    /// </summary>
    public static class CryptoHelper
    {
        /// <summary>
        /// Decrypts reader into writer, un-gzipping the plain text when isCompress is set.
        /// </summary>
        public static void DecryptStringFromBytes_Aes(string cipherMode, bool isCompress, Stream reader, Stream writer, byte[] Key, byte[] IV)
        {
            using (Aes aes = CreateAes(cipherMode, Key, IV))
            using (CryptoStream cryptoStream = new CryptoStream(reader, aes.CreateDecryptor(), CryptoStreamMode.Read))
            {
                if (isCompress)
                {
                    using (GZipStream gzip = new GZipStream(cryptoStream, CompressionMode.Decompress))
                        gzip.CopyTo(writer);
                }
                else
                {
                    cryptoStream.CopyTo(writer);
                }
            }
        }

        /// <summary>
        /// Encrypts reader into writer; writer is left open for the caller to close.
        /// </summary>
        public static void EncryptStreamToAes(string cipherMode, Stream writer, Stream reader, byte[] Key, byte[] IV)
        {
            using (Aes aes = CreateAes(cipherMode, Key, IV))
            {
                CryptoStream cryptoStream = new CryptoStream(writer, aes.CreateEncryptor(), CryptoStreamMode.Write);
                reader.CopyTo(cryptoStream);
                cryptoStream.FlushFinalBlock();
            }
        }

        private static Aes CreateAes(string cipherMode, byte[] Key, byte[] IV)
        {
            Aes aes = Aes.Create();
            aes.Key = Key;
            aes.IV = IV;
            aes.Mode = Enum.TryParse(cipherMode, true, out CipherMode mode) ? mode : CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
