using System;
using Xunit;

namespace QUASATOR.Common.Tests
{
    /// <summary>
    /// The sign check of the request filters (VerifyRequestAttribute, AppVerifyRequestAttribute):
    /// the sign header, decrypted with the SginKey setting, must equal the _t header, and a sign
    /// that can't be decrypted is refused.
    /// </summary>
    public class AES256CipherTests
    {
        private static bool FilterAccepts(string sign, string requestTime)
        {
            try
            {
                return AES256Cipher.AES_decrypt(sign, SettingConfigHelper.GetSettingConfig("SginKey")) == requestTime;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Now()
        {
            return ((DateTime.UtcNow.Ticks - 621355968000000000) / 10000000).ToString();
        }

        [Fact]
        public void The_sign_of_the_timestamp_passes()
        {
            string requestTime = Now();

            Assert.True(FilterAccepts(AES256Cipher.AES_encrypt(requestTime, SettingConfigHelper.GetSettingConfig("SginKey")), requestTime));
        }

        [Fact]
        public void A_sign_of_another_time_or_key_or_no_cipher_text_fails()
        {
            string requestTime = Now();

            Assert.False(FilterAccepts(AES256Cipher.AES_encrypt("1700000000", SettingConfigHelper.GetSettingConfig("SginKey")), requestTime));
            Assert.False(FilterAccepts(AES256Cipher.AES_encrypt(requestTime, "another-key-of-32-characters-000"), requestTime));
            Assert.False(FilterAccepts("no sign", requestTime));
        }
    }
}
