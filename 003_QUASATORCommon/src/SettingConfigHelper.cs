using System.Configuration;

namespace QUASATOR.Common
{
    /// <summary>
    /// 读取Web.config的appSettings
    /// </summary>
    public static class SettingConfigHelper
    {
        /// <summary>
        /// Returns the appSettings value of the key, or null when the key is missing.
        /// </summary>
        public static string GetSettingConfig(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
