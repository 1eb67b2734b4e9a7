/*
 * Looks up a message by key in a separately mapped ErrorCode.config in the application's Config
 * folder, and returns its Chinese or English text depending on the request's lang header. The
 * parsed ErrorCodeConfig section is kept in the ASP.NET runtime cache under the file path. A file
 * dependency evicts that entry when the file changes, so the next call reloads it. A current
 * HttpContext is needed to read the header.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Caching;

namespace QUASATOR.Common
{
    public class ErrorCodeConfigHelper
    {
        private static string ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\ErrorCode.config";

        public static string GetErrorCodeConfig(string name)
        {
            string result = "";

            ErrorCodeConfig section = null;

            string lang= StringHelper.NullToString(System.Web.HttpContext.Current.Request.Headers["lang"], "zh-CN");

            if (System.Web.HttpRuntime.Cache[ConfigFileName] == null)
            {
                string dependencyFilename = AppDomain.CurrentDomain.BaseDirectory + "Config\\ErrorCode.config";

                if (!String.IsNullOrEmpty(ConfigFileName))
                {
                    try
                    {
                        ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                        fileMap.ExeConfigFilename = ConfigFileName;
                        // OpenMappedExeConfiguration reads the file as a standalone exe-style
                        // config, apart from web.config.
                        System.Configuration.Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                        section = (ErrorCodeConfig)configuration.GetSection("ErrorCodeConfig");

                        // Only the exact value zh-CN selects ChineseValue; any other value, such
                        // as en-US, selects EnglishValue.
                        if(lang== "zh-CN")
                        result = section.KeyValues[name].ChineseValue;
                        else
                            result = section.KeyValues[name].EnglishValue;
                        CacheDependency cacheDependency = new CacheDependency(dependencyFilename);
                        // With DateTime.MaxValue and no sliding expiration, the entry leaves the
                        // cache only through the file dependency or cache eviction.
                        HttpRuntime.Cache.Insert(ConfigFileName, section, cacheDependency, DateTime.MaxValue, System.Web.Caching.Cache.NoSlidingExpiration);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
            else
            {
                section = (ErrorCodeConfig)HttpRuntime.Cache[ConfigFileName];
                if (lang == "zh-CN")
                    result = section.KeyValues[name].ChineseValue;
                else
                    result = section.KeyValues[name].EnglishValue;
            }

            if (section == null)
            {
                throw new Exception("配置有误");
            }

            return result;
        }
    }
}
