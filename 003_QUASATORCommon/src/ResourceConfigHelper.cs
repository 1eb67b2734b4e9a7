using System;
using System.Configuration;
using System.Web;
using System.Web.Caching;

namespace QUASATOR.Common
{
    /// <summary>
    /// Texts for the pages and exports, read from Config\Resource.config the way
    /// ErrorCodeConfigHelper reads Config\ErrorCode.config: its ResourceConfig section has the
    /// ErrorCodeConfig type.
    /// </summary>
    public class ResourceConfigHelper
    {
        private static string ConfigFileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\Resource.config";

        /// <summary>
        /// Must run inside a web request: the lang header "zh-CN", or no lang header, gives the
        /// Chinese text and any other value the English text.
        /// </summary>
        public static string GetResourceConfig(string name)
        {
            string lang = StringHelper.NullToString(HttpContext.Current.Request.Headers["lang"], "zh-CN");

            ErrorCodeConfig section = (ErrorCodeConfig)HttpRuntime.Cache[ConfigFileName];
            if (section == null)
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = ConfigFileName;
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                section = (ErrorCodeConfig)configuration.GetSection("ResourceConfig");
                if (section == null)
                {
                    throw new Exception("配置有误");
                }
                // Cached under the file path until the file changes.
                HttpRuntime.Cache.Insert(ConfigFileName, section, new CacheDependency(ConfigFileName), DateTime.MaxValue, Cache.NoSlidingExpiration);
            }
            return lang == "zh-CN" ? section.KeyValues[name].ChineseValue : section.KeyValues[name].EnglishValue;
        }
    }
}
