/*
 * Maps an Amazon marketplace host name such as "amazon.de" to the values a Selling Partner API
 * client needs for that site: its currency code and culture, its local time, its regional endpoint
 * and signing region, and the text encoding for feed files. Each lookup first trims and
 * lower-cases the name, so matching ignores case and surrounding spaces, and a null name fails at
 * that step. The currency and endpoint lookups throw on an unknown site, while the time and
 * encoding lookups fall back to UTC and UTF-8. It also formats times as UTC ISO-8601 strings and
 * decrypts Base64 Rijndael ciphertext with a default or supplied key.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace AmazonSPAPISDK.Util
{
    public class SPAPIServiceHelper
    {
        /// <summary>
        /// Default key for AES256Decrypt when the caller passes none or an empty one; its UTF-8
        /// bytes become the cipher key, so it must encode to 16, 24 or 32 bytes or assigning the
        /// key throws.
        /// </summary>
        private const string aes256Key = "REPLACE_WITH_32_CHAR_AES256_KEY!";
        /// <summary>
        /// OAuth 2 token endpoint URL, exposed as a public constant.
        /// </summary>
        public const string AuthUrl = "https://api.amazon.com/auth/o2/token";

        /// <summary>
        /// 根据 amazon 平台站点的名字返回编码表和当前站点币种
        /// </summary>
        /// <param name="marketPalceName"></param>
        /// <returns></returns>
        public static string GetCurencyByMarketPalceName(string marketPalceName, ref CultureInfo curInfo)
        {
            // Stays empty only until a case matches; the default case throws instead of returning
            // it, so callers never receive an empty code.
            string curName = string.Empty;

            // Normalises the name so " Amazon.CO.UK " matches "amazon.co.uk"; a null name throws
            // NullReferenceException here, before curInfo is touched.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.com":
                    curName = "USD";
                    curInfo = new CultureInfo("en-US", true);
                    break;
                // Canada returns CAD but uses the en-US culture for formatting.
                case "amazon.ca":
                    curName = "CAD";
                    curInfo = new CultureInfo("en-US", true);
                    break;
                case "amazon.co.uk":
                    curName = "GBP";
                    curInfo = new CultureInfo("en-GB", true);
                    break;

                // Both host spellings give the same "RMB" code and zh-CN culture.
                case "amazon.cn":
                case "amazon.com.cn":
                    curName = "RMB";
                    curInfo = new CultureInfo("zh-CN", true);
                    break;

                case "amazon.jp":
                case "amazon.co.jp":
                    curName = "JPY";
                    curInfo = new CultureInfo("ja-JP", true);
                    break;

                // The euro sites share EUR but each gets its own culture, so number and date
                // formatting differ between amazon.de, amazon.es, amazon.fr, amazon.it and
                // amazon.nl.
                case "amazon.de":
                    curName = "EUR";
                    curInfo = new CultureInfo("de-DE", true);
                    break;
                case "amazon.es":
                    curName = "EUR";
                    curInfo = new CultureInfo("es-ES", true);
                    break;
                case "amazon.fr":
                    curName = "EUR";
                    curInfo = new CultureInfo("fr-FR", true);
                    break;
                case "amazon.it":
                    curName = "EUR";
                    curInfo = new CultureInfo("it-IT", true);
                    break;

                case "amazon.in":
                    curName = "INR";
                    curInfo = new CultureInfo("hi-IN", true);
                    break;
                case "amazon.com.mx":
                    curName = "MXN";
                    curInfo = new CultureInfo("es-MX", true);
                    break;
                case "amazon.com.au":
                    curName = "AUD";
                    curInfo = new CultureInfo("en-AU", true);
                    break;
                case "amazon.nl":
                    curName = "EUR";
                    curInfo = new CultureInfo("nl-NL", true);
                    break;
                case "amazon.sg":
                    curName = "SGD";
                    curInfo = new CultureInfo("zh-SG", true);
                    break;
                case "amazon.ae":
                    curName = "AED";
                    curInfo = new CultureInfo("ar-AE", true);
                    break;
                case "amazon.se":
                    curName = "SEK";
                    curInfo = new CultureInfo("sv-SE", true);
                    break;
                case "amazon.sa":
                    curName = "SAR";
                    curInfo = new CultureInfo("ar-SA", true);
                    break;
                case "amazon.pl":
                    curName = "PLN";
                    curInfo = new CultureInfo("pl-PL", true);
                    break;
                case "amazon.com.br":
                    curName = "BRL";
                    curInfo = new CultureInfo("pt-BR", true);
                    break;
                case "amazon.com.tr":
                    curName = "TRY";
                    curInfo = new CultureInfo("tr-TR", true);
                    break;
                case "amazon.eg":
                    curName = "EGP";
                    curInfo = new CultureInfo("ar-EG", true);
                    break;
                // Unknown sites throw a plain Exception with a Chinese message, and curInfo keeps
                // whatever value the caller passed in.
                default:
                    throw new Exception("未知站点错误!");
            }
            return curName;
        }

        public static DateTime GetSiteTimeByMarketPalceName(string marketPalceName, DateTime curDateTime)
        {
            // Converts curDateTime into the site's local time; TimeZoneInfo.ConvertTime treats a
            // Local or Unspecified input as machine local time and a Utc input as UTC, so for
            // example 12:00 UTC on amazon.co.jp gives 21:00. The ids are Windows time zone ids,
            // and FindSystemTimeZoneById throws TimeZoneNotFoundException when the host does not
            // know one.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.ca":
                case "amazon.com":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "amazon.com.mx":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time (Mexico)"));
                    break;
                // China sites return the input unchanged, so the result stays in whatever zone and
                // Kind the caller passed.
                case "amazon.cn":
                case "amazon.com.cn":
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"));
                    break;
                case "amazon.co.uk":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time"));
                    break;

                // All listed European sites share one central European zone, so amazon.se and
                // amazon.pl get the same offset as amazon.de.
                case "amazon.de":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.it":
                case "amazon.nl":
                case "amazon.se":
                case "amazon.pl":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;

                case "amazon.in":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("India Standard Time"));
                    break;
                case "amazon.ae":
                    // UAE uses a fixed UTC+4 offset instead of a zone lookup; the result keeps
                    // DateTimeKind.Utc while showing UAE clock time, e.g. 10:00 UTC gives 14:00.
                    curDateTime = curDateTime.ToUniversalTime().AddHours(4);
                    break;
                // amazon.au is accepted here alongside amazon.com.au; the other lookups in this
                // class know only amazon.com.au.
                case "amazon.au":
                case "amazon.com.au":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("AUS Eastern Standard Time"));
                    break;
                case "amazon.sg":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Singapore Standard Time"));
                    break;
                case "amazon.sa":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Arab Standard Time"));
                    break;
                case "amazon.com.br":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time"));
                    break;
                case "amazon.com.tr":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Turkey Standard Time"));
                    break;
                case "amazon.eg":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Egypt Standard Time"));
                    break;
                default:
                    // Unknown sites do not throw here but get plain UTC, with a Local or
                    // Unspecified input converted from machine local time.
                    curDateTime = curDateTime.ToUniversalTime();
                    break;
            }
            return curDateTime;
        }

        /// <summary>
        /// 根据MarketPlaceName返回API的服务地址及签名需要的region
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <param name="region"></param>
        public static string GetSPServiceUrlAndAwsRegin(string MarketPlaceName, ref string region)
        {
            // Endpoint and signing region are chosen together per regional group: North America,
            // Europe (which here also covers India and the Middle East), and Far East.
            string serviceUrl = string.Empty;
            // For example "Amazon.com.br" lowers to amazon.com.br and gets region us-east-1 with
            // the -na host; region is set through ref so the caller sees it.
            switch (MarketPlaceName.ToLower().Trim())
            {
                case "amazon.com":
                case "amazon.ca":
                case "amazon.com.mx":
                case "amazon.com.br":
                    {
                        region = "us-east-1";
                        serviceUrl = "https://sellingpartnerapi-na.amazon.com";
                        break;
                    }

                case "amazon.co.uk":
                case "amazon.de":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.it":
                case "amazon.in":
                case "amazon.ae":
                case "amazon.nl":
                case "amazon.se":
                case "amazon.sa":
                case "amazon.pl":
                case "amazon.com.tr":
                case "amazon.eg":
                    {
                        region = "eu-west-1";
                        serviceUrl = "https://sellingpartnerapi-eu.amazon.com";
                        break;
                    }

                case "amazon.jp":
                case "amazon.co.jp":
                case "amazon.com.au":
                case "amazon.sg":
                    {
                        region = "us-west-2";
                        serviceUrl = "https://sellingpartnerapi-fe.amazon.com";
                        break;
                    }

                default:
                    // Unknown sites throw before region is assigned, so the caller's region stays
                    // unchanged.
                    throw new Exception("未知站点错误!");
            }
            return serviceUrl;
        }

        /// <summary>
        /// 根据站点获取对应的编码格式
        /// </summary>
        /// <param name="CurrentMarketPlaceName"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Encoding GetRightEncoding(string CurrentMarketPlaceName, string filePath)
        {
            //判断文件是否为utf-8无签名格式
            if (!string.IsNullOrEmpty(filePath) && Common.CheckEncodingType.GetType(filePath) == Encoding.UTF8)
                return Encoding.UTF8;
            // Only reached when filePath is empty or Common.CheckEncodingType.GetType did not
            // return Encoding.UTF8 for the file.
            switch (CurrentMarketPlaceName.ToLower().Trim())
            {
                case "amazon.com":
                case "amazon.ca":
                case "amazon.co.uk":
                case "amazon.de":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.it":
                case "amazon.nl":
                case "amazon.ae":
                case "amazon.sg":
                case "amazon.se":
                case "amazon.com.au":
                case "amazon.com.mx":
                case "amazon.pl":
                case "amazon.com.br":
                    // Windows-1252, the Western European code page, for the Latin-script sites
                    // including Poland and the Americas; amazon.ae and amazon.sg also land here.
                    return Encoding.GetEncoding(1252);

                case "amazon.com.tr":
                    // Windows-1254, the Turkish code page.
                    return Encoding.GetEncoding(1254);

                case "amazon.sa":
                case "amazon.eg":
                    // Windows-1256, the Arabic code page, for Saudi Arabia and Egypt only.
                    return Encoding.GetEncoding(1256);

                case "amazon.jp":
                case "amazon.co.jp":
                    // Code page 932, Shift JIS, for both Japan host spellings.
                    return Encoding.GetEncoding(932);
                default:
                    // Every other name, such as amazon.in, amazon.cn or an unknown host, gets
                    // UTF-8 instead of an exception.
                    return Encoding.GetEncoding("utf-8");
            }
        }

        /// <summary>
        ///  将datetime 转化ISO-8601格式日期格式字符串，如："2017-10-16T13:49:48Z"
        /// </summary>
        /// <param name="time">时间 参照的标准时区 UTC/格林尼治</param>
        /// <returns></returns>
        public static string ConvertTimeToISO8601(DateTime time)
        {
            // ToUniversalTime treats Unspecified as machine local time, so 2017-10-16 21:49:48 on
            // a UTC+8 machine gives "2017-10-16T13:49:48Z"; T and Z are copied literally and
            // fractions of a second are dropped.
            return time.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
        }

        public static string AES256Decrypt(string toDecrypt, string Key = aes256Key)
        {
            // An explicit null or empty key falls back to the default, the same as omitting the
            // argument.
            if (string.IsNullOrEmpty(Key))
                Key = aes256Key;

            // The key's UTF-8 bytes are used as they are, so 32 ASCII characters give a 256-bit
            // key; other byte lengths are rejected when assigned to rDel.Key below.
            var keyArray = Encoding.UTF8.GetBytes(Key);
            // Input must be valid Base64, otherwise Convert throws FormatException.
            var toEncryptArray = Convert.FromBase64String(toDecrypt);

            var rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;
            // A 256-bit block is Rijndael's widest, so the ciphertext length must be a multiple of
            // 32 bytes and the data must have been encrypted with the same block size, ECB mode
            // and PKCS7 padding.
            rDel.BlockSize = 256;
            var cTransform = rDel.CreateDecryptor();
            // Decrypts the whole buffer in one call; a wrong key or corrupt input typically
            // surfaces here as a CryptographicException from the padding check.
            var resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            // The decrypted bytes are read back as UTF-8 text.
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
