/*
 * Turns a service token into a CompanyTokenResponse. It checks the Redis cache first and falls
 * back to the CompanyInfo table in the main database. Only tokens whose company record is valid
 * are cached, for 12 hours, and missing or invalid tokens give null.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Redis;
using System;
using System.Linq;
using System.Linq.Expressions;
#pragma warning disable 1591

namespace QUASATOR.Business
{
    public class TranslationBussiness
    {
        /// <summary>
        /// A configured value containing "Data Source" is treated as a plain connection string and
        /// DES-encrypted, so the field always holds the encrypted form. It is decrypted again
        /// wherever it is used.
        /// </summary>
        public static string MainDBConn = SettingConfigHelper.GetSettingConfig("MainDBConn").Contains("Data Source") ?
                                   DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("MainDBConn")) :
                                   SettingConfigHelper.GetSettingConfig("MainDBConn");
        public RedisHelper redisHelper = new RedisHelper(0);
        public CompanyTokenResponse GetCompanyTokenResponse(string token)
        {

            // The cache key embeds the raw token, for example token "abc" becomes
            // "Service:Token:abc".
            var result = redisHelper.StringGet<CompanyTokenResponse>($"Service:Token:{token}");
            if (result != null)
            {
                return result;
            }
            var companyInfo = new BaseBLL<CompanyInfo>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn)).GetObject(u => u.RecordID == token);
            // A token is valid only when the company record exists and Isvalid is "1". Unknown or
            // invalid tokens are not cached, so each such lookup queries the database again.
            if (companyInfo != null && companyInfo.Isvalid == "1")
            {
                // The cached response carries only the token itself.
                result = new CompanyTokenResponse();
                result.token = token;
                redisHelper.StringSet<CompanyTokenResponse>($"Service:Token:{token}", result, TimeSpan.FromHours(12));
                return result;
            }
            return null;
        }

    }
}
