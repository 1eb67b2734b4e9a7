/*
 * Builds one LogInfo record per call from a caller's token, a module enum and free-text fields,
 * tagged as error, warning, info, track or debug. It then sends the record to one of two sinks,
 * chosen by the static IsRunRedis flag: a Redis list on database 15 keyed by the current minute,
 * or AliyunWrite. AliyunWrite sends the record as a single item to an Aliyun Log Service logstore
 * through one static LogClient. With the flag set to false, records go to AliyunWrite. Module
 * names come from the GetDescription extension, which reads an enum member's Description
 * attribute.
 */
using Aliyun.Api.LOG;
using Aliyun.Api.LOG.Common.Utilities;
using Aliyun.Api.LOG.Data;
using Aliyun.Api.LOG.Request;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Common;
using QUASATOR.Redis;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.Business
{
    /// <summary>
    /// All state is static and set when the type initialises: the Redis helper, the sink flag, the
    /// endpoint, the key pair, the project and logstore names, and the LogClient built from them.
    /// Every caller in the process therefore shares one client.
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// redis 链接
        /// </summary>
        private static RedisHelper redis = new RedisHelper(15);//链接本地缓存 15
        /// <summary>
        /// 是否缓存到Redis
        /// </summary>
        private static bool IsRunRedis = false;
        /// <summary>
        /// 连接点
        /// </summary>
        private static string endpoint = "cn-shenzhen.log.aliyuncs.com";
        /// <summary>
        /// 连接Id
        /// </summary>
        private static string accesskeyId = "YOUR_ACCESS_KEY_ID";
        /// <summary>
        /// 访问key
        /// </summary>
        private static string accessKey = "YOUR_ACCESS_KEY_SECRET";
        /// <summary>
        /// 工程
        /// </summary>
        private static string project = "sesweblog";
        /// <summary>
        /// store
        /// </summary>
        private static string logstore = "sytlog";

        /// <summary>
        /// 连接Sdk
        /// </summary>
        static LogClient client = new LogClient(endpoint, accesskeyId, accessKey);

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="exception">异常信息</param>
        public static void LogError(string action, TokenResponse userInfoGroup, string moduName, string eventName, string content, string exception = "")
        {
            // This overload takes the module name as a plain string, so no description lookup
            // happens, and the record is always tagged with the web application type. A null
            // userInfoGroup throws NullReferenceException here, before anything is written.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressApi,
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.ERROR,
                EventName = eventName,
                ModuName = moduName,
                ExceptionContent = exception,
                DominName = HttpHelper.GetHostAddress()
            };
            // Only one sink receives the record: Redis when the flag is on, otherwise Aliyun,
            // never both.
            if (IsRunRedis)
            {
                // The key holds only the minute of the hour, 0 to 59, so records made at 14:37 and
                // at 15:37 both land in the list Log_37. There are at most 60 such lists.
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                // Appends at the tail, so within one key the records stay in push order.
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                // AliyunWrite discards its own exceptions, so a failed send does not reach the
                // caller. Exceptions thrown while building logInfo above are not covered by that.
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 完整记录错误日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="exception">异常信息</param>
        public static void LogError(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, Exception ex, OperPlatformTypeEnum operPlatformTypeEnum= OperPlatformTypeEnum.WEB)
        {
            // Only OperPlatformTypeEnum.APP maps to APP; every other value is logged as Web.
            var logInfo = new LogInfo
            {
                ApplicationType = (operPlatformTypeEnum == OperPlatformTypeEnum.APP? ApplicationEnum.SellingExpressAppApi:ApplicationEnum.SellingExpressApi),
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.ERROR,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                ExceptionContent = ex.ToString(),
                DominName = HttpHelper.GetHostAddress()
            };
            // By this point ex has been turned into text with ToString, which includes its type,
            // message and stack trace. A null ex has already thrown NullReferenceException.
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 记录信息日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="timeConsuming">时间消耗</param>
        public static void LogInfo(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, double timeConsuming)
        {
            // Unlike LogAppInfo and LogWebInfo, this keeps the caller's timeConsuming and leaves
            // SpareField unset, which AliyunWrite then sends as an empty string.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressApi,
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.INFO,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                TimeConsuming = timeConsuming,
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                // The minute comes from the local DateTime.Now, so keys follow the server's clock.
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 記錄app操作信息日志
        /// </summary>
        public static void LogAppInfo(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, double timeConsuming) 
        {
            // Tags the record with the app application type whatever the caller is, and copies the
            // token's Platform into SpareField through StringHelper.NullToString.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressAppApi,
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.INFO,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                SpareField= StringHelper.NullToString(userInfoGroup.Platform),
                TimeConsuming = 0.00,
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

       
        /// <summary>
        /// 記錄web操作信息日志
        /// </summary>
        public static void LogWebInfo(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, double timeConsuming)
        {
            // Builds the same fields as LogAppInfo except the application type, which is the web
            // value here. That single tag is all that separates the two methods.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressApi,
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.INFO,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                SpareField = StringHelper.NullToString(userInfoGroup.Platform),
                TimeConsuming = 0.00,
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }
        /// <summary>
        /// 记录系统跟踪日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="timeConsuming">时间消耗</param>
        public static void LogTrack(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, double timeConsuming=0)
        {
            // Unlike the other methods, this one accepts a null token.
            // userInfoGroup?.CompanyID.ToString() short-circuits as a whole chain, so UserID and
            // CompanyID both become null and AliyunWrite later sends them as empty strings.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressApi,
                UserID = userInfoGroup?.UserID,
                CompanyID = userInfoGroup?.CompanyID.ToString(),
                Action = action,
                Content = content,
                LogType = LogTypeEnum.TRACK,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                TimeConsuming = timeConsuming,
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 记录预警日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="exception">异常信息</param>
        public static void LogWaring(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, Exception ex, OperPlatformTypeEnum operPlatformTypeEnum = OperPlatformTypeEnum.WEB)
        {
            // Routes like the Exception overload of LogError but with the WARNING tag. ex must be
            // non-null, because ToString is called on it.
            var logInfo = new LogInfo
            {
                ApplicationType = (operPlatformTypeEnum == OperPlatformTypeEnum.APP ? ApplicationEnum.SellingExpressAppApi : ApplicationEnum.SellingExpressApi),
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                ExceptionContent = ex.ToString(),
                LogType = LogTypeEnum.WARNING,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }
        /// <summary>
        /// Use this overload for warnings with no exception object; the exception text defaults to
        /// an empty string and is stored as given. A call with only the first five arguments picks
        /// this overload, because the Exception overload has no default for ex.
        /// </summary>
        public static void LogWaring(string action, TokenResponse userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, string exception = "", OperPlatformTypeEnum operPlatformTypeEnum = OperPlatformTypeEnum.WEB)
        {
            var logInfo = new LogInfo
            {
               
                ApplicationType = (operPlatformTypeEnum == OperPlatformTypeEnum.APP ? ApplicationEnum.SellingExpressAppApi : ApplicationEnum.SellingExpressApi),
               UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID.ToString(),
                Action = action,
                Content = content,
                ExceptionContent = exception,
                LogType = LogTypeEnum.WARNING,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 记录调试日志
        /// </summary>
        /// <param name="action">方法名称</param>
        /// <param name="userInfoGroup">请求Token</param>
        /// <param name="moduName">模块名称</param>
        /// <param name="eventName">事件名称</param>
        /// <param name="content">参数信息</param>
        /// <param name="timeConsuming">时间消耗</param>
        public static void LogDebug(string action, UserInfoGroup userInfoGroup, ModuNameTypeEnum moduNameType, string eventName, string content, double timeConsuming = 0)
        {
            // Takes a UserInfoGroup instead of a TokenResponse and copies its CompanyID without
            // ToString, so callers holding a token must supply a UserInfoGroup instead.
            var logInfo = new LogInfo
            {
                ApplicationType = ApplicationEnum.SellingExpressApi,
                UserID = userInfoGroup.UserID,
                CompanyID = userInfoGroup.CompanyID,
                Action = action,
                Content = content,
                LogType = LogTypeEnum.DEBUG,
                EventName = eventName,
                ModuName = moduNameType.GetDescription(),
                TimeConsuming = timeConsuming,
                DominName = HttpHelper.GetHostAddress()
            };
            if (IsRunRedis)
            {
                var IpAddress = "Log_" + DateTime.Now.Minute.ToString();
                redis.ListRightPush<LogInfo>(IpAddress, logInfo);
            }
            else
            {
                AliyunWrite(logInfo);
            }
        }

        /// <summary>
        /// 写入阿里云
        /// </summary>
        /// <param name="logInfo">日志模型</param>
        public static void AliyunWrite(LogInfo logInfo)
        {
            // Everything, the host check included, runs inside the try. A null DominName or a
            // failing PutLogs therefore ends in the empty catch, and the record is dropped without
            // notice.
            try
            {
                if (!logInfo.DominName.StartsWith("192.168.1") && logInfo.DominName != "127.0.0.1")
                {
                    // Both timeouts on the shared static client are set to 10000 on every call
                    // before sending. Because the client is shared, the setting applies to all
                    // callers.
                    client.ConnectionTimeout = client.ReadWriteTimeout = 10000;
                    var request = new PutLogsRequest();
                    request.Project = project;
                    // Every record goes to the same project, logstore and dotnet_topic topic. Log
                    // type and application type travel as fields, not as topics.
                    request.Topic = "dotnet_topic";
                    request.Logstore = logstore;
                    request.LogItems = new List<LogItem>();
                    var item = new LogItem();
                    item.Time = DateUtils.TimeSpan();
                    // Each field is pushed as a string key-value pair. Reference fields are
                    // coalesced to an empty string so that every key is present even when the
                    // source value is null, and value-type fields use ToString.
                    item.PushBack("ID", logInfo.ID.ToString());
                    item.PushBack("LogType", logInfo.LogType.ToString());
                    item.PushBack("TimeConsuming", logInfo.TimeConsuming.ToString());
                    item.PushBack("Action", logInfo.Action ?? "");
                    item.PushBack("UserID", logInfo.UserID ?? "");
                    item.PushBack("CompanyID", logInfo.CompanyID ?? "");
                    item.PushBack("ApplicationType", logInfo.ApplicationType.ToString());
                    item.PushBack("ModuName", logInfo.ModuName ?? "");
                    item.PushBack("EventName", logInfo.EventName ?? "");
                    item.PushBack("Content", logInfo.Content ?? "");
                    item.PushBack("ExceptionContent", logInfo.ExceptionContent ?? "");
                    // None of the logging methods here assign ID or CreateTime, so both carry
                    // whatever the LogInfo model initialises them to.
                    item.PushBack("CreateTime", logInfo.CreateTime.ToString());
                    item.PushBack("DominName", logInfo.DominName ?? "");
                    item.PushBack("SpareField", logInfo.SpareField ?? "");
                    // Exactly one item is sent per call, with no batching across records.
                    request.LogItems.Add(item);
                    if (request.LogItems.Count > 0)
                    {
                        client.PutLogs(request);
                        request.LogItems.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// 获取当前枚举描述
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDescription<T>(this T value)
        {
            // value.GetType() throws NullReferenceException for null, so value must be non-null.
            // For an enum, ToString gives the member name that GetMember looks up.
            var type = value.GetType();
            // FirstOrDefault yields null when no member has that name. Examples are an undefined
            // enum number, whose ToString is digits such as 7, and a combined flags value such as
            // "A, B".
            var attrs = type.GetMember(value.ToString()).FirstOrDefault();
            // Returns the Description attribute text, or an empty string when the member or
            // attribute is missing, so ModuName is never null on this path.
            return attrs?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? string.Empty;
        }
    }
}
