/*
 * Derives text statuses for a plugin heartbeat from inherited dates and version text.
 * InstallStatus gates the other two, which return an empty string when the plugin is not
 * installed. Every read compares against DateTime.Now, so the same object can read online now and
 * offline later. CurrencyResponse is a separate code and name pair.
 */
using System;

namespace QUASATOR.Model.SystemManage.Response
{
    public class PluginHeartbeatResponse : PluginHeartbeat
    {
        /// <summary>
        /// Installed ('已安装') needs an InputDate after DateTime.MinValue and a non-empty
        /// PluginVersion; otherwise the result is '未安装'.
        /// </summary>
        public String InstallStatus {
            get {
                { if (InputDate > DateTime.MinValue && !string.IsNullOrEmpty(PluginVersion))
                    {
                        return "已安装";
                    }
                    return "未安装";
                }
            }
        }

        /// <summary>
        /// Online ('在线') when InputDateTime is set and newer than 35 minutes ago, else offline
        /// ('离线'); a heartbeat 36 minutes old reads offline.
        /// </summary>
        public String PluginStatus
        {
            get
            {
                if (InstallStatus == "已安装")
                {
                    if (InputDateTime != null && InputDateTime > DateTime.Now.AddMinutes(-35))
                    {
                        return "在线";
                    }
                    else
                    {
                        return "离线";
                    }

                }
                return "";       
            }
        }

        /// <summary>
        /// Needs an installed plugin, a heartbeat within 35 minutes and a recorded
        /// LastUploadReportTime. An upload within 70 minutes reads online at once, and only older
        /// uploads reach the version and SynchronisedTime checks.
        /// </summary>
        public String SellerIDStatus
        {
            get
            {
                if (InstallStatus == "已安装")
                {
                    if (InputDateTime != null && InputDateTime > DateTime.Now.AddMinutes(-35))
                    {
                        if (LastUploadReportTime>DateTime.MinValue)
                        {
                            if (LastUploadReportTime >= DateTime.Now.AddMinutes(-70))
                            {
                                return "在线";
                            }
                            else
                            {
                                // The dots are stripped and the rest is parsed as an integer, so
                                // '1.9.24' gives 1924 and passes, while '1.9.23' gives 1923 and
                                // gets the update message. Any other non-digit character makes
                                // Int32.Parse throw FormatException.
                                if (!string.IsNullOrEmpty(PluginVersion) && Int32.Parse(PluginVersion.Replace(".", "")) > 1923) 
                                {
                                    //同步时间3==每小时
                                    if (SynchronisedTime == 1)
                                    {
                                        // For SynchronisedTime 1, 2 and 4, an upload after 6:00
                                        // today counts as online, so an upload from before 6:00
                                        // today reads offline.
                                        if (LastUploadReportTime > DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 6:00:00"))
                                        {
                                            return "在线";
                                        }
                                        return "离线";
                                    }
                                    else if (SynchronisedTime == 2)
                                    {
                                        if (LastUploadReportTime > DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 6:00:00"))
                                        {
                                            return "在线";
                                        }
                                        return "离线";
                                    }
                                    else if (SynchronisedTime == 3)
                                    {
                                        if (LastUploadReportTime > DateTime.Now.AddHours(-1))
                                        {
                                            return "在线";
                                        }
                                        return "离线";
                                    }
                                    else if (SynchronisedTime == 4)
                                    {
                                        if (LastUploadReportTime > DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd") + " 6:00:00"))
                                        {
                                            return "在线";
                                        }
                                        return "离线";
                                    }
                                   
                                }
                                else
                                {
                                    return "请更新插件，1.9.23后版本才能检测";
                                }
                            }                            
                        }                    
                    }
                    // Reached when the heartbeat is stale, no upload time was recorded, or
                    // SynchronisedTime is outside 1 to 4.
                    return "离线";

                }
                return "";
            }
        }

    }
    public class CurrencyResponse
    {
        public String Code { get; set; }
        public String Name { get; set; }
    }
}
