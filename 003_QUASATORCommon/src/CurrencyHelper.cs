/*
 * Translates Amazon site names (such as "amazon.co.uk") and marketplace ID strings into currency
 * codes, currency symbols, country names or codes, a region group, an MWS service endpoint and a
 * site-local time. The public methods are stateless and independent, except
 * GetCurrencySymboByMarketPalceName, which feeds the site-to-currency lookup into the
 * currency-to-symbol lookup. Site-name methods trim and change case before a switch.
 * Marketplace-ID methods use exact, case-sensitive dictionary keys that are rebuilt on every call.
 * Unknown input is handled differently per method: an empty string, a fallback enum value, UTC
 * time, or a thrown Exception.
 */
using System;
using QUASATOR.Model.Enum;

namespace QUASATOR.Common
{
    /// <summary>
    /// 描述：货币类型转换助手类
    /// </summary>
    public static class CurrencyHelper
    {
        /// <summary>
        /// 描述：根据货币简码获取货币符号
        /// </summary>
        /// <param name="currencyID">货币简码</param>
        /// <returns>货币符号</returns>
        public static string GetCurrencySymboByCurrencyID(string currencyID)
        {
            // Stays empty when the code matches no case, so an unknown code returns an empty
            // symbol rather than an error. This includes "EGP", which GetCurencyByMarketPalceName
            // can return.
            string currencySymbo = string.Empty;
            // Uppercasing then trimming makes the match ignore case and padding: " usd " becomes
            // "USD" and returns "$". A null currencyID throws NullReferenceException here.
            switch (currencyID.ToUpper().Trim())
            {
                // Symbols are not unique: USD, AUD and MXN all give "$", and RMB and JPY both give
                // "￥", so a symbol alone cannot be mapped back to one currency.
                case "USD":
                    currencySymbo = "$";
                    break;
                case "RMB":
                    currencySymbo = "￥";
                    break;
                case "GBP":
                    currencySymbo = "£";
                    break;
                // CDN and CAD are both accepted and give the same "C$" result.
                case "CDN":
                case "CAD":
                    currencySymbo = "C$";
                    break;
                case "EUR":
                    currencySymbo = "€";
                    break;
                case "JPY":
                    currencySymbo = "￥";
                    break;
                case "AUD":
                    currencySymbo = "$";
                    break;
                // AED and TRY return letters rather than a single glyph, and SAR returns Arabic
                // script, so callers laying out text must not assume a one-character symbol.
                case "AED":
                    currencySymbo = "AED";
                    break;
                case "MXN":
                    currencySymbo = "$";
                    break;
                case "INR":
                    currencySymbo = "₹";
                    break;
                case "SEK":
                    currencySymbo = "Kr";
                    break;
                case "SAR":
                    currencySymbo = "ريال";
                    break;
                case "PLN":
                    currencySymbo = "zł";
                    break;
                case "SGD":
                    currencySymbo = "S$";
                    break;
                case "BRL":
                    currencySymbo = "R$";
                    break;
                case "TRY":
                    currencySymbo = "TL";
                    break;
            }
            return currencySymbo;
        }

        /// <summary>
        /// 描述：根据站点名称获取货币简称
        /// </summary>
        /// <param name="marketPalceName">站点名称</param>
        /// <returns></returns>
        public static string GetCurencyByMarketPalceName(string marketPalceName)
        {
            // Unlike the symbol lookup, any site not listed throws, so callers get either a known
            // code or an exception, never an empty string.
            string curencyName = string.Empty;

            // Input is trimmed and lowercased, so " Amazon.DE " matches "amazon.de" and gives
            // "EUR".
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.com":
                    curencyName = "USD";
                    break;
                case "amazon.ca":
                    curencyName = "CAD";
                    break;
                case "amazon.co.uk":
                    curencyName = "GBP";
                    break;
                // Two spellings map to RMB here. The same pairs (cn/com.cn and jp/co.jp) are also
                // accepted by the other site-name switches in this class.
                case "amazon.cn":
                case "amazon.com.cn":
                    curencyName = "RMB";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    curencyName = "JPY";
                    break;
                // The de, es, fr, it and nl sites all share EUR, so the currency code does not
                // identify a single site.
                case "amazon.de":
                    curencyName = "EUR";
                    break;
                case "amazon.es":
                    curencyName = "EUR";
                    break;
                case "amazon.fr":
                    curencyName = "EUR";
                    break;
                case "amazon.it":
                    curencyName = "EUR";
                    break;
                case "amazon.in":
                    curencyName = "INR";
                    break;
                case "amazon.com.mx":
                    curencyName = "MXN";
                    break;
                // Only "amazon.com.au" is accepted here. The time and country-name methods also
                // accept "amazon.au", which this method rejects with the exception below.
                case "amazon.com.au":
                    curencyName = "AUD";
                    break;
                case "amazon.nl":
                    curencyName = "EUR";
                    break;
                case "amazon.sg":
                    curencyName = "SGD";
                    break;
                case "amazon.ae":
                    curencyName = "AED";
                    break;
                case "amazon.se":
                    curencyName = "SEK";
                    break;
                case "amazon.sa":
                    curencyName = "SAR";
                    break;
                case "amazon.pl":
                    curencyName = "PLN";
                    break;
                case "amazon.com.br":
                    curencyName = "BRL";
                    break;
                case "amazon.com.tr":
                    curencyName = "TRY";
                    break;
                case "amazon.eg":
                    curencyName = "EGP";
                    break;
                default:
                    // Thrown as a plain Exception, so a caller must catch Exception to handle an
                    // unknown site. It also propagates through GetCurrencySymboByMarketPalceName.
                    throw new Exception("未知站点错误!");
            }
            return curencyName;
        }

        /// <summary>
        /// 描述:根据站点名称获取货币符号
        /// </summary>
        /// <param name="MarketPalceName">站点名称</param>
        /// <returns>货币符号</returns>
        public static string GetCurrencySymboByMarketPalceName(string MarketPalceName)
        {
            // The inner call runs first and throws for an unknown site. A known site whose
            // currency has no symbol case returns an empty string; for example, "amazon.eg" gives
            // "EGP", which has no symbol.
            return GetCurrencySymboByCurrencyID(GetCurencyByMarketPalceName(MarketPalceName));
        }

        /// <summary>
        /// 描述：根据marketplaceId获取国家信息
        /// </summary>
        /// <param name="marketplaceId"></param>
        /// <returns></returns>
        public static string GetCountryByMarketplaceId(string marketplaceId)
        {
            // The dictionary is rebuilt on every call. Adding a duplicate key to this list would
            // throw ArgumentException when the method runs, not at startup.
            var countyDic = new System.Collections.Generic.Dictionary<string, string>();
            // Values are Chinese country names. GetCountryCodeByMarketplaceId holds the same 21
            // IDs mapped to two-letter codes, so a new marketplace needs an entry in both tables
            // and in GetMarketplaceTypeByMarketplaceId.
            countyDic.Add("A2EUQ1WTGCTBG2", "加拿大");
            countyDic.Add("ATVPDKIKX0DER", "美国");
            countyDic.Add("A1AM78C64UM0Y8", "墨西哥");
            countyDic.Add("A1PA6795UKMFR9", "德国");
            countyDic.Add("A1C3SOZRARQ6R3", "波兰");
            countyDic.Add("A1805IZSGTT6HS", "荷兰");
            countyDic.Add("A1F83G8C2ARO7P", "英国");
            countyDic.Add("A1RKKUPIHCS9HS", "西班牙");
            countyDic.Add("APJ6JRA9NG5V4", "意大利");
            countyDic.Add("A13V1IB3VIYZZH", "法国");
            countyDic.Add("A2NODRKZP88ZB9", "瑞典");
            countyDic.Add("A1VC38T7YXB528", "日本");
            countyDic.Add("A39IBJ37TRP1C6", "澳大利亚");
            countyDic.Add("A19VAU5U5O7RUS", "新加坡");
            countyDic.Add("A2VIGQ35RCS4UG", "阿拉伯联合酋长国");
            countyDic.Add("A17E79C6D8DWNP", "沙特阿拉伯");
            countyDic.Add("A21TJRUUN4KGV", "印度");
            countyDic.Add("ARBP9OOSHTCHU", "埃及");
            countyDic.Add("A2Q3Y263D00KWC", "巴西");
            countyDic.Add("A33AVAJ2PDY3EV", "土耳其");
            countyDic.Add("AMEN7PMS3EDWL", "比利时");
            // Keys use the default ordinal, case-sensitive comparer, so the ID must match exactly,
            // with no trimming. A null ID makes ContainsKey throw ArgumentNullException.
            if (countyDic.ContainsKey(marketplaceId))
            {
                return countyDic[marketplaceId];
            }
            else
            {
                // An unknown ID gives an empty string rather than an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// 描述：根据marketplaceId获取国家简码信息
        /// </summary>
        /// <param name="marketplaceId"></param>
        /// <returns></returns>
        public static string GetCountryCodeByMarketplaceId(string marketplaceId)
        {
            // Same key set as GetCountryByMarketplaceId, with two-letter country codes as values.
            // The order of the Add calls has no effect on lookups.
            var countyDic = new System.Collections.Generic.Dictionary<string, string>();
            countyDic.Add("A2Q3Y263D00KWC", "BR");
            countyDic.Add("A2EUQ1WTGCTBG2", "CA");
            countyDic.Add("ATVPDKIKX0DER", "US");
            countyDic.Add("A1AM78C64UM0Y8", "MX");
            countyDic.Add("A2VIGQ35RCS4UG", "AE");
            countyDic.Add("A1PA6795UKMFR9", "DE");
            countyDic.Add("ARBP9OOSHTCHU", "EG");
            countyDic.Add("A1RKKUPIHCS9HS", "ES");
            countyDic.Add("A13V1IB3VIYZZH", "FR");
            countyDic.Add("AMEN7PMS3EDWL", "BE");
            countyDic.Add("A1F83G8C2ARO7P", "GB");
            countyDic.Add("A21TJRUUN4KGV", "IN");
            countyDic.Add("APJ6JRA9NG5V4", "IT");
            countyDic.Add("A1805IZSGTT6HS", "NL");
            countyDic.Add("A1C3SOZRARQ6R3", "PL");
            countyDic.Add("A17E79C6D8DWNP", "SA");
            countyDic.Add("A2NODRKZP88ZB9", "SE");
            countyDic.Add("A33AVAJ2PDY3EV", "TR");
            countyDic.Add("A1VC38T7YXB528", "JP");
            countyDic.Add("A19VAU5U5O7RUS", "SG");
            countyDic.Add("A39IBJ37TRP1C6", "AU");
            // An unmatched or differently cased ID returns an empty string, as in the country-name
            // lookup.
            if (countyDic.ContainsKey(marketplaceId))
            {
                return countyDic[marketplaceId];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 描述：根据marketplace获取市场
        /// </summary>
        /// <param name="marketplaceId"></param>
        /// <returns></returns>
        public static MarketplaceTypeEnum GetMarketplaceTypeByMarketplaceId(string marketplaceId)
        {
            // Groups marketplace IDs into MarketplaceTypeEnum regions. This table has 20 entries,
            // one fewer than the two country tables: the ID those tables map to Belgium has no
            // entry here.
            var countyDic = new System.Collections.Generic.Dictionary<string, MarketplaceTypeEnum>();
            countyDic.Add("A2EUQ1WTGCTBG2", MarketplaceTypeEnum.北美站); //加拿大
            countyDic.Add("ATVPDKIKX0DER", MarketplaceTypeEnum.北美站); //美国
            countyDic.Add("A1AM78C64UM0Y8", MarketplaceTypeEnum.北美站); //墨西哥
            countyDic.Add("A1PA6795UKMFR9", MarketplaceTypeEnum.欧洲站); //德国
            countyDic.Add("A1C3SOZRARQ6R3", MarketplaceTypeEnum.欧洲站);  //波兰
            countyDic.Add("A1805IZSGTT6HS", MarketplaceTypeEnum.欧洲站); //荷兰
            countyDic.Add("A1F83G8C2ARO7P", MarketplaceTypeEnum.欧洲站); //英国
            countyDic.Add("A1RKKUPIHCS9HS", MarketplaceTypeEnum.欧洲站);  //西班牙
            countyDic.Add("APJ6JRA9NG5V4", MarketplaceTypeEnum.欧洲站);  //意大利
            countyDic.Add("A13V1IB3VIYZZH", MarketplaceTypeEnum.欧洲站);  //法国
            countyDic.Add("A2NODRKZP88ZB9", MarketplaceTypeEnum.欧洲站);  //瑞典
            countyDic.Add("A1VC38T7YXB528", MarketplaceTypeEnum.日本站); //日本
            countyDic.Add("A39IBJ37TRP1C6", MarketplaceTypeEnum.澳大利亚站); //澳大利亚
            countyDic.Add("A19VAU5U5O7RUS", MarketplaceTypeEnum.新加坡站); //新加坡
            countyDic.Add("A2VIGQ35RCS4UG", MarketplaceTypeEnum.中东站);  //阿拉伯联合酋长国
            countyDic.Add("A17E79C6D8DWNP", MarketplaceTypeEnum.中东站);  //沙特阿拉伯
            countyDic.Add("A21TJRUUN4KGV", MarketplaceTypeEnum.中东站);  //印度
            countyDic.Add("ARBP9OOSHTCHU", MarketplaceTypeEnum.中东站);  //埃及
            countyDic.Add("A2Q3Y263D00KWC", MarketplaceTypeEnum.中东站);  //巴西
            countyDic.Add("A33AVAJ2PDY3EV", MarketplaceTypeEnum.中东站);  //土耳其
            // Exact, case-sensitive key match. A null ID throws ArgumentNullException from
            // ContainsKey.
            if (countyDic.ContainsKey(marketplaceId))
            {
                return countyDic[marketplaceId];
            }
            else
            {
                // Any unknown ID, including the Belgium ID and any typo, falls back to 中东站 rather
                // than failing. Callers therefore cannot tell an unmatched ID from a real 中东站
                // marketplace by the result alone.
                return MarketplaceTypeEnum.中东站;
            }
        }

        /// <summary>
        /// Maps a site name to the base URL of its MWS endpoint. Several sites share one host, and
        /// any unlisted site throws.
        /// </summary>
        public static string GetWebserviceURLByMarketPlaceName(string MarketPlaceName)
        {
            string serviceUrl = string.Empty;

            // Lowercased then trimmed, so " AMAZON.FR " resolves to the shared European host.
            switch (MarketPlaceName.ToLower().Trim())
            {
                // amazon.com.br is served by the same host as amazon.com.
                case "amazon.com":
                case "amazon.com.br":
                    serviceUrl = "https://mws.amazonservices.com";
                    break;
                case "amazon.ca":
                    serviceUrl = "https://mws.amazonservices.ca";
                    break;
                case "amazon.cn":
                case "amazon.com.cn":
                    serviceUrl = "https://mws.amazonservices.com.cn";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    serviceUrl = "https://mws.amazonservices.jp";
                    break;
                // Every site in this group, including the sa, com.tr and eg sites, shares the
                // single European endpoint.
                case "amazon.co.uk":
                case "amazon.de":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.it":
                case "amazon.nl":
                case "amazon.se":
                case "amazon.sa":
                case "amazon.pl":
                case "amazon.com.tr":
                case "amazon.eg":
                    serviceUrl = "https://mws-eu.amazonservices.com";
                    break;
                case "amazon.in":
                    serviceUrl = "https://mws.amazonservices.in";
                    break;
                case "amazon.com.mx":
                    serviceUrl = "https://mws.amazonservices.com.mx";
                    break;
                case "amazon.com.au":
                    serviceUrl = "https://mws.amazonservices.com.au";
                    break;
                case "amazon.ae":
                    serviceUrl = "https://mws.amazonservices.ae";
                    break;
                // amazon.sg uses the mws-fe host rather than a host of its own.
                case "amazon.sg":
                    serviceUrl = "https://mws-fe.amazonservices.com";
                    break;
                default:
                    // A plain Exception, as in GetCurencyByMarketPalceName; "amazon.au" is not
                    // accepted here either.
                    throw new Exception("未知站点错误!");
            }
            return serviceUrl;
        }


        /// <summary>
        /// 根据国家获取对应时间
        /// </summary>
        /// <param name="curDateTime">当前时间</param>
        /// <param name="marketPalceName">站点名称</param>
        /// <returns></returns>
        public static DateTime GetSiteTimeByMarketPalceName(string marketPalceName, DateTime curDateTime)
        {
            // TimeZoneInfo.ConvertTime treats a Local or Unspecified Kind input as local machine
            // time and a Utc input as UTC, so the Kind of curDateTime changes the result.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.ca":
                // Canada is converted to Pacific time, the same zone as the US.
                case "amazon.com":  //北美时间
                    // The IDs are Windows time-zone names. FindSystemTimeZoneById throws
                    // TimeZoneNotFoundException where the host does not know an ID, and each
                    // zone's rules apply daylight saving on their own.
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "amazon.com.mx":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time (Mexico)"));
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"));
                    break;
                case "amazon.co.uk":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time"));
                    break;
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
                    // The UAE uses a fixed offset instead of a zone lookup: the value goes to UTC
                    // and four hours are added, so 10:00 UTC becomes 14:00. The result keeps Kind
                    // Utc even though it shows UAE clock time.
                    curDateTime = curDateTime.ToUniversalTime().AddHours(4);
                    break;
                // This switch accepts both "amazon.au" and "amazon.com.au".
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
                case "amazon.cn":
                case "amazon.com.cn":
                    // China sites return the input unchanged, with no conversion at all.
                    break;
                default:
                    // Any unlisted site falls back to UTC instead of throwing, unlike the currency
                    // and endpoint lookups.
                    curDateTime = curDateTime.ToUniversalTime();
                    break;
            }
            return curDateTime;
        }

        /// <summary>
        /// 描述：根据站点名称获取国家名称
        /// </summary>
        /// <param name="marketPlaceName"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public static string GetCountryNameByMarketPlaceName(string marketPlaceName, string language)
        {
            // Both names are filled by the same case, and language then picks which one is
            // returned.
            var enCountry = string.Empty;
            var cnCountry = string.Empty;
            // Trimmed and lowercased. An unlisted site leaves both names empty, so the method
            // returns an empty string rather than throwing.
            switch (marketPlaceName.Trim().ToLower())
            {
                case "amazon.com":
                    enCountry = "United States";
                    cnCountry = "美国";
                    break;
                case "amazon.ca":
                    enCountry = "Canada";
                    cnCountry = "加拿大";
                    break;
                case "amazon.com.mx":
                    enCountry = "Mexico";
                    cnCountry = "墨西哥";
                    break;
                case "amazon.cn":
                case "amazon.com.cn":
                    enCountry = "China";
                    cnCountry = "中国";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    enCountry = "Japan";
                    cnCountry = "日本";
                    break;
                case "amazon.co.uk":
                    enCountry = "United Kingdom";
                    cnCountry = "英国";
                    break;
                case "amazon.de":
                    enCountry = "Germany";
                    cnCountry = "德国";
                    break;
                case "amazon.es":
                    enCountry = "Spain";
                    cnCountry = "西班牙";
                    break;
                case "amazon.fr":
                    enCountry = "France";
                    cnCountry = "法国";
                    break;
                case "amazon.it":
                    enCountry = "Italy";
                    cnCountry = "意大利";
                    break;
                case "amazon.nl":
                    enCountry = "Netherlands";
                    cnCountry = "荷兰";
                    break;
                case "amazon.se":
                    enCountry = "Sweden";
                    cnCountry = "瑞典";
                    break;
                case "amazon.pl":
                    enCountry = "Poland";
                    cnCountry = "波兰";
                    break;
                case "amazon.in":
                    enCountry = "India";
                    cnCountry = "印度";
                    break;
                case "amazon.ae":
                    enCountry = "United Arab Emirates";
                    cnCountry = "阿联酋";
                    break;
                case "amazon.au":
                case "amazon.com.au":
                    enCountry = "Australia";
                    cnCountry = "澳大利亚";
                    break;
                case "amazon.sg":
                    enCountry = "Singapore";
                    cnCountry = "新加坡";
                    break;
                case "amazon.sa":
                    enCountry = "Saudi Arabia";
                    cnCountry = "沙特阿拉伯";
                    break;
                case "amazon.com.br":
                    enCountry = "Brazil";
                    cnCountry = "巴西";
                    break;
                case "amazon.com.tr":
                    enCountry = "Turkey";
                    cnCountry = "土耳其";
                    break;
                case "amazon.eg":
                    enCountry = "Egypt";
                    cnCountry = "埃及";
                    break;
            }

            // Only the exact, case-sensitive string "en" selects English. "EN", null or any other
            // value returns the Chinese name.
            return language == "en" ? enCountry : cnCountry;
        }
    }
}
