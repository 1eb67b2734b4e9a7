/*
 * Records user-behaviour tracking events. WriteToUserBehavior builds a SystemUserBehaviorInfo from
 * the current HTTP request and the token, and, when the IsRunRedis setting is true, appends it to
 * a Redis list in database 15 keyed by the current minute. AliyunWrite sends one such record to
 * the Aliyun Log Service as a single log item through a shared static LogClient. Both methods
 * swallow every exception, so tracking never fails the calling code. GetDescription is an
 * extension method that returns the Description attribute text of a value's matching member.
 */
using Aliyun.Api.LOG;
using Aliyun.Api.LOG.Common.Utilities;
using Aliyun.Api.LOG.Data;
using Aliyun.Api.LOG.Request;
using Aliyun.Api.LOG.Response;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemUserBehavior;
using QUASATOR.Redis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Web;

namespace QUASATOR.Business.SystemUserBehavior
{
    public static class SystemUserBehaviorHelp
    {
        static RedisHelper redis = new RedisHelper(15);

        /// <summary>
        /// These switches are read once, when the class is first used. A missing setting gives the
        /// default (false here, true for the two below), while text that bool.Parse cannot read
        /// throws during type initialisation.
        /// </summary>
        static bool IsRunRedis = !string.IsNullOrEmpty(SettingConfigHelper.GetSettingConfig("IsRunRedis")) ? bool.Parse(SettingConfigHelper.GetSettingConfig("IsRunRedis")) : false;

        static bool IsAliyunLog = !string.IsNullOrEmpty(SettingConfigHelper.GetSettingConfig("IsAliyunLog")) ? bool.Parse(SettingConfigHelper.GetSettingConfig("IsAliyunLog")) : true;

        static bool IsUserBehavior = !string.IsNullOrEmpty(SettingConfigHelper.GetSettingConfig("IsUserBehavior")) ? bool.Parse(SettingConfigHelper.GetSettingConfig("IsUserBehavior")) : true;

        static string endpoint = "cn-shenzhen.log.aliyuncs.com";
        static string accesskeyId = "YOUR_ACCESS_KEY_ID";
        static string accessKey = "YOUR_ACCESS_KEY_SECRET";
        static string project = "sesweblog";
        static string logstore = "userbehavior";
        static LogClient client = new LogClient(endpoint, accesskeyId, accessKey);

        public static void WriteToUserBehavior(string action, TokenResponse userInfoGroup, ModelMachNameType moduNameType, eventNameType eventName)
        {
            try
            {
                // HttpContext.Current is null outside a request; the resulting exception is caught
                // below and the event is dropped.
                string url = HttpContext.Current.Request.Url.ToString();
                SystemUserBehaviorInfo model = new SystemUserBehaviorInfo()
                {
                    ApplicationType = ApplicationEnum.SellingExpress,
                    UserId = userInfoGroup.UserID,
                    CompanyId = userInfoGroup.CompanyID.ToString(),
                    Action = action,
                    LogType = LogTypeEnum.TRACK,
                    Url = url,
                    EventName = eventName.GetDescription(),
                    ModuName = moduNameType.GetDescription(),
                    DominName = HttpContext.Current.Request.Url.Host
                };

                if (IsRunRedis)
                {
                    // The key uses only the minute, 0 to 59; for example, an event at 14:07 goes
                    // to UserBehavior_7, the same list used by events at 15:07.
                    string dateTime = "UserBehavior_" + DateTime.Now.Minute;
                    redis.ListRightPush(dateTime, model);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 阿里云写入埋点记录
        /// </summary>
        /// <param name="logInfo"></param>
        public static void AliyunWrite(SystemUserBehaviorInfo logInfo)
        {
            try
            {
                // The timeouts are 10000 ms and are set again on the shared client on every call.
                client.ConnectionTimeout = client.ReadWriteTimeout = 10000;

                var logRequest = new PutLogsRequest();
                logRequest.Project = project;
                logRequest.Topic = "dotnet_topic";
                logRequest.Logstore = logstore;
                logRequest.LogItems = new List<LogItem>();
                
                LogItem item_data = new LogItem();
                // The item time is the Unix timestamp from DateUtils.
                item_data.Time = DateUtils.TimeSpan();//Unix时间戳格式
                item_data.PushBack("ID", logInfo.ID.ToString());
                item_data.PushBack("LogType", logInfo.LogType.ToString());
                // Null string fields are sent as empty strings instead.
                item_data.PushBack("Url", logInfo.Url == null ? string.Empty : logInfo.Url);
                item_data.PushBack("Action", logInfo.Action == null ? string.Empty : logInfo.Action);
                item_data.PushBack("UserID", logInfo.UserId == null ? string.Empty : logInfo.UserId);
                item_data.PushBack("CompanyID", logInfo.CompanyId == null ? string.Empty : logInfo.CompanyId);
                item_data.PushBack("ApplicationType", logInfo.ApplicationType.ToString());
                item_data.PushBack("ModuName", logInfo.ModuName == null ? string.Empty : logInfo.ModuName);
                item_data.PushBack("EventName", logInfo.EventName == null ? string.Empty : logInfo.EventName);
                item_data.PushBack("CreateTime", logInfo.CreateTime.ToString());
                item_data.PushBack("DominName", logInfo.DominName == null ? string.Empty : logInfo.DominName);
                logRequest.LogItems.Add(item_data);

                // The list holds the one item added above, so the request is sent, and clearing it
                // afterwards leaves the request object empty.
                if (logRequest.LogItems.Count > 0)
                {
                    PutLogsResponse logResponse = client.PutLogs(logRequest);
                    logRequest.LogItems.Clear();
                }
            }
            catch(Exception)
            {

            }
        }

        public static string GetDescription<T>(this T value)
        {
            // This looks up the member whose name matches value.ToString(). A value with no such
            // member, or a member without a DescriptionAttribute, gives an empty string, and a
            // null value throws.
            return value.GetType().GetMember(value.ToString())?.FirstOrDefault()?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? string.Empty;
        }
    }
}
