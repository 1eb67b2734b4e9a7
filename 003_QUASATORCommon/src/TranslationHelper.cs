using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using QUASATOR.Model.Enum;

namespace QUASATOR.Common
{
    /// <summary>
    /// Machine translation through the Baidu general translation API: its address, app ID and
    /// secret are the TranslationUrl, TranslationAppId and TranslationKey settings. Text in fromType
    /// goes into English when fromType is zh, else into Chinese; each line of it comes back as one
    /// source/translation pair.
    /// </summary>
    public static class TranslationHelper
    {
        public static List<TranslationResult> PostTransAPIResult(string content, FromType fromType)
        {
            string appId = SettingConfigHelper.GetSettingConfig("TranslationAppId");
            string salt = DateTime.Now.Ticks.ToString();
            NameValueCollection form = new NameValueCollection
            {
                { "q", content },
                { "from", fromType.ToString() },
                { "to", fromType == FromType.zh ? "en" : "zh" },
                { "appid", appId },
                { "salt", salt },
                { "sign", DefaultFunction.Md5(appId + content + salt + SettingConfigHelper.GetSettingConfig("TranslationKey")) }
            };
            using (WebClient client = new WebClient())
            {
                byte[] answer = client.UploadValues(SettingConfigHelper.GetSettingConfig("TranslationUrl"), form);
                TranslationAnswer result = JsonConvert.DeserializeObject<TranslationAnswer>(Encoding.UTF8.GetString(answer));
                if (result.trans_result == null)
                {
                    throw new Exception("翻译失败:" + result.error_code + " " + result.error_msg);
                }
                return result.trans_result;
            }
        }

        /// <summary>
        /// Translates the non-empty texts of the list in one call.
        /// </summary>
        public static List<TranslationResult> LanguageTranslationList(List<string> texts, FromType fromType)
        {
            return PostTransAPIResult(string.Join("\n", texts.Where(t => !string.IsNullOrEmpty(t))), fromType);
        }

        private class TranslationAnswer
        {
            public List<TranslationResult> trans_result { get; set; }
            public string error_code { get; set; }
            public string error_msg { get; set; }
        }
    }

    /// <summary>
    /// One translated line: src is the source text, dst its translation.
    /// </summary>
    public class TranslationResult
    {
        public string src { get; set; }
        public string dst { get; set; }
    }
}
