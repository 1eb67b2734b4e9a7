/*
 * Holds shared helpers for code that calls Amazon seller and advertising services. They turn a
 * marketplace ID or a site name into a service base URL, a site-local time, a marketplace ID or a
 * set of account credentials, and they supply database connection strings read from configuration.
 * There are two key schemes: the ID-based methods upper-case and trim their input, and the
 * name-based ones lower-case and trim theirs. Unknown keys are handled differently per method: the
 * URL and account lookups throw, the ID time conversion returns its input unchanged, the name time
 * conversion falls back to UTC, and the name-to-ID lookup returns an empty string.
 * FindDisplayMemberByValueMember reads its connection string from the instance field
 * tokenResponse, so that field must be filled before the call.
 */
using QUASATOR.Common;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.Redis;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;

namespace QUASATOR.Business
{
    /// <summary>亚马逊API的基类</summary>
    public class BaseBussiness
    {
        /// <summary>
        /// Maps a marketplace ID to the base URL of the version-1 advertising API for its region,
        /// which is one of three hosts: the plain one, the -eu one or the -fe one. The input is
        /// upper-cased and trimmed first, so " atvpdkikx0der " matches its upper-case case. A null
        /// ID throws NullReferenceException and an unlisted ID throws a plain Exception, so callers
        /// never get an empty URL. Every URL ends with a slash, so callers append relative resource
        /// paths.
        /// </summary>
        protected string GetServiceUrlByMarketPlaceId(string MarketplaceId)
        {
            // Every listed case assigns this. The empty starting value can never be returned,
            // because the default branch throws.
            string serviceUrl = string.Empty;
            switch (MarketplaceId.ToUpper().Trim())
            {
                case "ATVPDKIKX0DER":
                    serviceUrl = "https://advertising-api.amazon.com/v1/";
                    break;
                case "A2EUQ1WTGCTBG2":
                    serviceUrl = "https://advertising-api.amazon.com/v1/";
                    break;
                case "A1AM78C64UM0Y8":
                    serviceUrl = "https://advertising-api.amazon.com/v1/";
                    break;
                case "A1F83G8C2ARO7P":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A1PA6795UKMFR9":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "ARBP9OOSHTCHU":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A1RKKUPIHCS9HS":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A13V1IB3VIYZZH":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "APJ6JRA9NG5V4":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A1VC38T7YXB528":
                    serviceUrl = "https://advertising-api-fe.amazon.com/v1/";
                    break;
                case "A39IBJ37TRP1C6":
                    serviceUrl = "https://advertising-api-fe.amazon.com/v1/";
                    break;
                case "A2VIGQ35RCS4UG":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A21TJRUUN4KGV":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A1805IZSGTT6HS":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A19VAU5U5O7RUS":
                    serviceUrl = "https://advertising-api-fe.amazon.com/v1/";
                    break;
                case "A1C3SOZRARQ6R3":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A17E79C6D8DWNP":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A2NODRKZP88ZB9":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                case "A2Q3Y263D00KWC":
                    serviceUrl = "https://advertising-api.amazon.com/v1/";
                    break;
                case "A33AVAJ2PDY3EV":
                    serviceUrl = "https://advertising-api-eu.amazon.com/v1/";
                    break;
                // Reached for any ID not listed. That includes the ID that
                // GetMarketPlaceIdByMarketPlaceName returns for the two .cn site names, so that ID
                // cannot be turned into a service URL here.
                default:
                    throw new Exception("未知站点错误!");
            }
            return serviceUrl;
        }
        /// <summary>
        /// Each connection string is resolved once, when the class is first used. The configured
        /// text goes through DefaultFunction.ToDBConneactionDESEncrypt only when it contains "Data
        /// Source"; otherwise it is kept as read. That check is case-sensitive. The setting is read
        /// up to three times per field. Any exception while reading, including a null setting
        /// reaching Contains, surfaces as a TypeInitializationException on first access to
        /// BaseBussiness.
        /// </summary>
        public static string MainDBConn = SettingConfigHelper.GetSettingConfig("MainDBConn").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("MainDBConn")) : SettingConfigHelper.GetSettingConfig("MainDBConn");
        //HTMLCrawling连接字符串
        public static string HTMLCrawlingConn = SettingConfigHelper.GetSettingConfig("HTMLCrawling").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("HTMLCrawling")) : SettingConfigHelper.GetSettingConfig("HTMLCrawling");
        //微信小程序数据库连接字符串
        public static string WeiXinDB = SettingConfigHelper.GetSettingConfig("WeiXinDB").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("WeiXinDB")) : SettingConfigHelper.GetSettingConfig("WeiXinDB");
        /// <summary>
        /// Follows the same rule as the fields around it. Static field initializers run in textual
        /// order, so this one is evaluated after WeiXinDB and before ShuCangDBConn, and a failure
        /// in any of them makes the whole type unusable.
        /// </summary>
        public static string QUASATORCodeDBConn = SettingConfigHelper.GetSettingConfig("QUASATORCodeDBConn").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("QUASATORCodeDBConn")) : SettingConfigHelper.GetSettingConfig("QUASATORCodeDBConn");
        //数仓
        public static string ShuCangDBConn = SettingConfigHelper.GetSettingConfig("ShuCangDBConn").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("ShuCangDBConn")) : SettingConfigHelper.GetSettingConfig("ShuCangDBConn");
        /// <summary>
        /// Converts a time from the server's local zone to the local time of the site with the
        /// given marketplace ID. TimeZoneInfo.Local is passed as the source, so curDateTime must
        /// have Kind Local or Unspecified; a Utc Kind makes ConvertTime throw ArgumentException
        /// unless the server's zone is UTC. Unlisted IDs match no case and come back unchanged,
        /// whereas GetServiceUrlByMarketPlaceId throws for them. Zones are found by Windows zone
        /// IDs, and FindSystemTimeZoneById throws TimeZoneNotFoundException when the host does not
        /// know an ID.
        /// </summary>
        protected System.DateTime GetSiteDateTimeByMarketPlaceId(string MarketplaceId, System.DateTime curDateTime)
        {
            // Uses the same upper-case and trim normalisation as GetServiceUrlByMarketPlaceId. A
            // null ID throws NullReferenceException here.
            switch (MarketplaceId.ToUpper().Trim())
            {
                case "ATVPDKIKX0DER":
                    //美国时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "A2EUQ1WTGCTBG2":
                    //加拿大时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "A1AM78C64UM0Y8":
                    //墨西哥时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time (Mexico)"));
                    break;
                case "A1F83G8C2ARO7P":
                    //英国时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time"));
                    break;
                case "APJ6JRA9NG5V4":
                    //意大利时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));
                    break;
                case "A1PA6795UKMFR9":
                    //德国时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));
                    break;
                case "ARBP9OOSHTCHU":
                    //埃及时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Egypt Standard Time"));
                    break;
                case "A13V1IB3VIYZZH":
                    //法国时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Romance Standard Time"));
                    break;
                case "A1RKKUPIHCS9HS":
                    //西班牙
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Romance Standard Time"));
                    break;
                case "A1C3SOZRARQ6R3":
                    //波兰时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Central European Standard Time"));
                    break;
                case "A1805IZSGTT6HS":
                    //荷兰时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));
                    break;
                case "A17E79C6D8DWNP":
                    //沙特时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Arab Standard Time"));
                    break;
                case "A2NODRKZP88ZB9":
                    //瑞典时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time"));
                    break;
                case "A2Q3Y263D00KWC":
                    //巴西时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time"));
                    break;
                case "A33AVAJ2PDY3EV":
                    //土耳其时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Arab Standard Time"));
                    break;
                case "A2VIGQ35RCS4UG":
                    //阿联酋时间
                    curDateTime = curDateTime.ToUniversalTime().AddHours(+4);
                    break;
                case "A21TJRUUN4KGV":
                    //印度时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("India Standard Time"));
                    break;
                case "A1VC38T7YXB528":
                    //日本时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"));
                    break;
                case "A39IBJ37TRP1C6":
                    //澳大利亚时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("AUS Eastern Standard Time"));
                    break;
                case "A19VAU5U5O7RUS":
                    //新加坡时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, System.TimeZoneInfo.Local, TimeZoneInfo.FindSystemTimeZoneById("Singapore Standard Time"));
                    break;
            }
            return curDateTime;
        }
        /// <summary>获取 传入日期 本周周一的日期</summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        protected DateTime GetWeekFirstDayMon(DateTime datetime)
        {
            //星期一为第一天
            int weeknow = Convert.ToInt32(datetime.DayOfWeek);

            //因为是以星期一为第一天，所以要判断weeknow等于0时，要向前推6天。
            weeknow = (weeknow == 0 ? 6 : weeknow - 1);
            // Gives the number of days to step back to Monday. Sunday has DayOfWeek 0, which
            // becomes 6, so a Sunday moves back six days to the Monday before it. A Wednesday (3)
            // becomes 2 and moves back two days. A Monday (1) becomes 0 and keeps its own date.
            int daydiff = (-1) * weeknow;

            //本周第一天
            string firstdayweek = datetime.AddDays(daydiff).ToString("yyyy-MM-dd");
            // Formatting to yyyy-MM-dd and parsing back drops the time of day, so the result is
            // midnight of that Monday. The input's Kind is not carried over.
            return Convert.ToDateTime(firstdayweek);
        }
        /// <summary>
        /// asin SKUStates = enabled: 已启动 paused: 已暂停 archived: 已归档
        /// </summary>
        protected string GetState(string state)
        {
            // Starts from the raw input, so an unrecognised state comes back exactly as given,
            // untrimmed and in its original case.
            string cState = state;
            // Each check trims and lower-cases, so " Enabled " also matches. A null state throws
            // NullReferenceException. The three checks are separate ifs, but at most one of them
            // can match a given string.
            if (state.Trim().ToLower() == "enabled")
            {
                cState = "已启动";
            }
            if (state.Trim().ToLower() == "paused")
            {
                cState = "已暂停";
            }
            if (state.Trim().ToLower() == "archived")
            {
                cState = "已归档";
            }
            return cState;
        }
        /// <summary>通过亚马逊国家站点 文本值转化成站点时间</summary>
        public DateTime ConvertUTCTimeToSiteTimeByMarketPalceName(string marketPalceName, DateTime curDateTime, TimeZoneInfo CurTimeZone)
        {

            // Converts curDateTime from the caller's zone CurTimeZone to the local time of the
            // named site; the source is whatever CurTimeZone is, not necessarily UTC. The Kind of
            // curDateTime must agree with CurTimeZone: a Utc Kind needs a UTC source and a Local
            // Kind needs the local zone, or else ConvertTime throws ArgumentException. Names are
            // trimmed and lower-cased, and a null name throws NullReferenceException.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.ca"://加拿大
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "amazon.com"://美国站
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "amazon.com.mx"://墨西哥
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time (Mexico)"));
                    break;
                case "amazon.jp":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"));
                    break;
                case "amazon.co.jp":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Tokyo Standard Time"));
                    break;
                case "amazon.co.uk"://英国站
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("GMT Standard Time"));
                    break;
                case "amazon.de":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.es":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.fr":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.it":
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.nl"://荷兰
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.se"://瑞典
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.in":
                    //印度时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("India Standard Time"));
                    break;
                case "amazon.ae":
                    //阿联酋时间 东四区
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.Utc).AddHours(+4);
                    break;
                // This short Australian name is accepted only here.
                // GetMarketPlaceIdByMarketPlaceName and GetWebserviceURLByMarketPlaceName know
                // only the .com.au form.
                case "amazon.au":
                    //澳大利亚时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("AUS Eastern Standard Time"));
                    break;
                case "amazon.sg":
                    //新加坡时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Singapore Standard Time"));
                    break;
                case "amazon.sa":
                    //沙特时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Arab Standard Time"));
                    break;
                case "amazon.com.au":
                    //澳大利亚时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("AUS Eastern Standard Time"));
                    break;
                case "amazon.pl":
                    //波兰时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Central Europe Standard Time"));
                    break;
                case "amazon.com.br":
                    //巴西时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time"));
                    break;
                case "amazon.com.tr":
                    //土耳其时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Turkey Standard Time"));
                    break;
                case "amazon.eg":
                    //埃及时间
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.FindSystemTimeZoneById("Egypt Standard Time"));
                    break;
                // Both .cn names leave the value untouched, so it keeps the clock time of
                // CurTimeZone, whatever that zone is.
                case "amazon.cn":
                    //中国时间
                    break;
                case "amazon.com.cn":
                    //中国时间
                    break;
                default:
                    // Any unlisted name, including an empty one, gives the time in UTC rather than
                    // an exception, so a mistyped name silently yields a UTC value.
                    curDateTime = System.TimeZoneInfo.ConvertTime(curDateTime, CurTimeZone, TimeZoneInfo.Utc);
                    break;
            }
            return curDateTime;
        }

        /// <summary>
        /// 获取MarketPlaceId通过国家站点
        /// </summary>
        /// <param name="marketPalceName"></param>
        /// <returns></returns>
        public string GetMarketPlaceIdByMarketPlaceName(string marketPalceName)
        {
            // Stays empty for any name that is not listed, such as the .eg name or the short .au
            // name that the time conversion accepts. Callers get an empty string, not an
            // exception.
            string marketPlaceId = "";

            // Keys are trimmed and lower-cased, the same normalisation the name-based time
            // conversion uses.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.com.mx"://墨西哥
                    marketPlaceId = "A1AM78C64UM0Y8";
                    break;
                case "amazon.ca"://加拿大
                    marketPlaceId = "A2EUQ1WTGCTBG2";
                    break;
                case "amazon.com"://美国站
                    marketPlaceId = "ATVPDKIKX0DER";
                    break;
                // Both .cn names map to an ID that neither ID-based method lists.
                // GetServiceUrlByMarketPlaceId throws for it, and GetSiteDateTimeByMarketPlaceId
                // returns the time unchanged.
                case "amazon.cn"://中国
                    marketPlaceId = "AAHKV2X7AFYLW";
                    break;
                case "amazon.com.cn"://中国
                    marketPlaceId = "AAHKV2X7AFYLW";
                    break;
                case "amazon.jp":
                    marketPlaceId = "A1VC38T7YXB528";
                    break;
                case "amazon.co.jp":
                    marketPlaceId = "A1VC38T7YXB528";
                    break;
                case "amazon.co.uk"://英国站
                    marketPlaceId = "A1F83G8C2ARO7P";
                    break;
                case "amazon.de"://德国
                    marketPlaceId = "A1PA6795UKMFR9";
                    break;
                case "amazon.es"://西班牙
                    marketPlaceId = "A1RKKUPIHCS9HS";
                    break;
                case "amazon.fr"://法国
                    marketPlaceId = "A13V1IB3VIYZZH";
                    break;
                case "amazon.it":
                    //意大利
                    marketPlaceId = "APJ6JRA9NG5V4";
                    break;
                case "amazon.com.au":
                    //澳大利亚
                    marketPlaceId = "A39IBJ37TRP1C6";
                    break;
                case "amazon.in":
                    //印度
                    marketPlaceId = "A21TJRUUN4KGV";
                    break;
                case "amazon.ae":
                    //阿联酋
                    marketPlaceId = "A2VIGQ35RCS4UG";
                    break;
                case "amazon.nl":
                    //荷兰
                    marketPlaceId = "A1805IZSGTT6HS";
                    break;
                case "amazon.sg":
                    //新加坡
                    marketPlaceId = "A19VAU5U5O7RUS";
                    break;
                case "amazon.se":
                    //瑞典
                    marketPlaceId = "A2NODRKZP88ZB9";
                    break;
                case "amazon.sa":
                    //沙特
                    marketPlaceId = "A17E79C6D8DWNP";
                    break;
                case "amazon.pl":
                    //波兰
                    marketPlaceId = "A1C3SOZRARQ6R3";
                    break;
                case "amazon.com.br":
                    //巴西
                    marketPlaceId = "A2Q3Y263D00KWC";
                    break;
                // This method accepts "amazon.tr" and "amazon.com.tr", while the time and
                // webservice lookups use only "amazon.com.tr".
                case "amazon.tr":
                case "amazon.com.tr":
                    //土耳其
                    marketPlaceId = "A33AVAJ2PDY3EV";
                    break;
            }
            return marketPlaceId;
        }

        /// <summary>
        /// 通过国家站点名称获取登陆系统的账号信息
        /// </summary>
        /// <param name="marketPalceName"></param>
        /// <returns></returns>
        public Amazon_Account GetLocalSystemAccountInfoOld(string marketPalceName)
        {
            // Builds an Amazon_Account whose credential fields come from a regional group chosen
            // by the trimmed, lower-cased site name. MarketplaceId is looked up per site, so sites
            // that share credentials still get their own marketplace ID. Unlisted names throw, so
            // the method never returns null.
            Amazon_Account amazon_Account = null;
            switch (marketPalceName.Trim().ToLower())
            {
                // The .com.mx and .com names fall through to one credential set. MarketplaceId
                // still differs between them, because it is resolved from the name passed in.
                case "amazon.com.mx"://墨西哥
                case "amazon.com"://美国站
                    amazon_Account = new Amazon_Account();
                    amazon_Account.MerchantId = "MERCHANT_ID_US";
                    amazon_Account.AccessKeyId = "ACCESS_KEY_ID_NA";
                    amazon_Account.SecretAccessKey = "SECRET_ACCESS_KEY_NA";
                    // The raw name is passed on; GetMarketPlaceIdByMarketPlaceName trims and
                    // lower-cases it itself, so padding or case in the input has no effect.
                    amazon_Account.MarketplaceId = GetMarketPlaceIdByMarketPlaceName(marketPalceName);
                    amazon_Account.MWSAuthToken = "MWS_AUTH_TOKEN_US";
                    break;
                case "amazon.ca":
                    amazon_Account = new Amazon_Account();
                    amazon_Account.MerchantId = "MERCHANT_ID_CA";
                    amazon_Account.AccessKeyId = "ACCESS_KEY_ID_NA";
                    amazon_Account.SecretAccessKey = "SECRET_ACCESS_KEY_NA";

                    amazon_Account.MarketplaceId = GetMarketPlaceIdByMarketPlaceName(marketPalceName);
                    amazon_Account.MWSAuthToken = "MWS_AUTH_TOKEN_CA";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    amazon_Account = new Amazon_Account();
                    amazon_Account.MerchantId = "MERCHANT_ID_JP";
                    amazon_Account.AccessKeyId = "ACCESS_KEY_ID_FE";
                    amazon_Account.SecretAccessKey = "SECRET_ACCESS_KEY_FE";
                    amazon_Account.MarketplaceId = GetMarketPlaceIdByMarketPlaceName(marketPalceName);
                    amazon_Account.MWSAuthToken = "MWS_AUTH_TOKEN_JP";
                    break;
                // Uses the same access key pair as the .jp group, but has its own merchant ID and
                // auth token.
                case "amazon.com.au":
                    amazon_Account = new Amazon_Account();
                    amazon_Account.MerchantId = "MERCHANT_ID_AU";
                    amazon_Account.AccessKeyId = "ACCESS_KEY_ID_FE";
                    amazon_Account.SecretAccessKey = "SECRET_ACCESS_KEY_FE";
                    amazon_Account.MarketplaceId = GetMarketPlaceIdByMarketPlaceName(marketPalceName);
                    amazon_Account.MWSAuthToken = "MWS_AUTH_TOKEN_AU";
                    break;
                // Six site names share this credential set, including .ae. Names such as .nl and
                // .se, which the time and webservice lookups know, are not listed and reach the
                // throwing default.
                case "amazon.co.uk"://英国站
                case "amazon.de"://德国
                case "amazon.es"://西班牙
                case "amazon.fr"://法国
                case "amazon.it":
                case "amazon.ae":
                    amazon_Account = new Amazon_Account();
                    amazon_Account.MerchantId = "MERCHANT_ID_EU";
                    amazon_Account.AccessKeyId = "ACCESS_KEY_ID_EU";
                    amazon_Account.SecretAccessKey = "SECRET_ACCESS_KEY_EU";
                    amazon_Account.MarketplaceId = GetMarketPlaceIdByMarketPlaceName(marketPalceName);
                    amazon_Account.MWSAuthToken = "MWS_AUTH_TOKEN_EU";
                    break;
                default:
                    throw new Exception("未知站点错误!");
            }
            return amazon_Account;
        }


        /// <summary>
        /// 通过亚马逊国家站点获取ProductWebserviceURL
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <returns></returns>
        public static string GetProductWebserviceURLByMarketPlaceName(string MarketPlaceName)
        {
            // Appends the Products API version path to the regional host. The host comes back
            // without a trailing slash, so the join has exactly one slash. An unknown name throws
            // inside GetWebserviceURLByMarketPlaceName before anything is appended.
            string WebserviceURL = GetWebserviceURLByMarketPlaceName(MarketPlaceName) + "/Products/2011-10-01";
            return WebserviceURL;
        }

        /// <summary>
        /// 通过亚马逊国家站点获取webserviceURL  MarketPlaceName
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <returns></returns>
        public static string GetWebserviceURLByMarketPlaceName(string MarketPlaceName)
        {
            // Every listed case assigns this. A null name throws NullReferenceException and an
            // unlisted name throws Exception, so the empty starting value never escapes.
            string WebserviceURL = string.Empty;

            // The name is lower-cased before trimming. The order does not change the result,
            // because both steps are applied before the comparison.
            switch (MarketPlaceName.ToLower().Trim())
            {
                case "amazon.com"://美国站
                    WebserviceURL = "https://mws.amazonservices.com";
                    break;
                // The .com.br name resolves to the same host as the .com name.
                case "amazon.com.br":
                    WebserviceURL = "https://mws.amazonservices.com";
                    break;
                case "amazon.ca"://加拿大
                    WebserviceURL = "https://mws.amazonservices.ca";
                    break;
                case "amazon.cn":
                    WebserviceURL = "https://mws.amazonservices.com.cn";
                    break;
                case "amazon.com.cn":
                    WebserviceURL = "https://mws.amazonservices.com.cn";
                    break;
                case "amazon.jp":
                    WebserviceURL = "https://mws.amazonservices.jp";
                    break;
                case "amazon.co.jp":
                    WebserviceURL = "https://mws.amazonservices.jp";
                    break;
                // Eleven site names share the single -eu host. The .in, .ae, .com.mx and .com.au
                // names each have their own host below.
                case "amazon.co.uk"://英国站
                case "amazon.de"://德国
                case "amazon.es"://西班牙
                case "amazon.fr"://法国
                case "amazon.it":
                case "amazon.nl"://荷兰
                case "amazon.se"://瑞典
                case "amazon.sa":
                case "amazon.pl":
                case "amazon.com.tr":
                case "amazon.eg":
                    WebserviceURL = "https://mws-eu.amazonservices.com";
                    break;
                case "amazon.in":
                    WebserviceURL = "https://mws.amazonservices.in";
                    break;
                case "amazon.com.mx":
                    WebserviceURL = "https://mws.amazonservices.com.mx";
                    break;
                case "amazon.com.au":
                    WebserviceURL = "https://mws.amazonservices.com.au";
                    break;
                case "amazon.ae":
                    WebserviceURL = "https://mws.amazonservices.ae";
                    break;
                // The .sg name uses the shared -fe host rather than a host of its own.
                case "amazon.sg":
                    WebserviceURL = "https://mws-fe.amazonservices.com";
                    break;
                default:
                    throw new Exception("未知站点错误!");
            }
            return WebserviceURL;
        }

        /// <summary>通过参数值获取参数显示值得方法</summary>
        public string FindDisplayMemberByValueMember(string paramValue)
        {
            // Opens a data-access object on tokenResponse.DBconnstr after passing it through
            // DefaultFunction.ToDBConneactionDESDecrype. tokenResponse starts as a new
            // TokenResponse, so it has to be filled with the login data before this method runs.
            BaseBLL<BizComboProduct> dalTalent = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string valueString = string.Empty;
            // Null becomes an empty string, and single quotes are doubled before the value is
            // placed inside the quoted SQL literal. For example, a'b becomes a''b, which SQL
            // Server reads as a'b.
            string safeParamValue = (paramValue ?? string.Empty).Replace("'", "''");
            // Looks up the SystemParameter row whose ParaID equals the value. ParaValue is trimmed
            // on both sides in SQL, so the returned display text has no surrounding blanks.
            string strSql = "select rtrim(ltrim(ParaValue)) as DisplayMember,ParaID as ValueMember from SystemParameter where ParaID='" + safeParamValue + "'";
            DataTable dt = dalTalent.QueryDataTable(strSql);
            // With no matching row the empty string is returned. With several rows only the first
            // is used, in whatever order the database returns them, since the query has no ORDER
            // BY.
            if (dt.Rows.Count > 0)
            {
                // A NULL ParaValue arrives as DBNull, whose ToString gives an empty string, so it
                // returns the same result as a missing row.
                valueString = dt.Rows[0]["DisplayMember"].ToString();
            }

            return valueString;
        }
        //登录信息
        /// <summary>登录信息</summary>
        public TokenResponse tokenResponse = new TokenResponse();
        /// <summary>Redis帮助</summary>

        public RedisHelper redisHelper = new RedisHelper(0);

    }

}
