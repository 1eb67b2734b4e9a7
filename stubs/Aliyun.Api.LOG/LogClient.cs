// Stand-in for Aliyun's log service client (Aliyun.Api.LOG, which no package registry serves; the
// cloud service can't be reached here): PutLogs keeps the entries it is given in a local file, one
// JSON line per entry, at the path that the appSetting "AliyunLogFile" names (relative to the
// application's folder). Without that setting the entries are not kept.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web.Script.Serialization;
using Aliyun.Api.LOG.Data;
using Aliyun.Api.LOG.Request;
using Aliyun.Api.LOG.Response;

namespace Aliyun.Api.LOG
{
    public class LogClient
    {
        private static readonly object FileLock = new object();

        public LogClient(string endpoint, string accessKeyId, string accessKey)
        {
        }

        public int ConnectionTimeout { get; set; }

        public int ReadWriteTimeout { get; set; }

        public PutLogsResponse PutLogs(PutLogsRequest request)
        {
            string file = ConfigurationManager.AppSettings["AliyunLogFile"];
            if (!string.IsNullOrEmpty(file))
            {
                var serializer = new JavaScriptSerializer();
                var lines = new List<string>();
                foreach (LogItem item in request.LogItems)
                {
                    var contents = new Dictionary<string, string>();
                    foreach (var field in item.Contents) contents[field.Key] = field.Value;
                    lines.Add(serializer.Serialize(new Dictionary<string, object>
                    {
                        { "Project", request.Project },
                        { "Logstore", request.Logstore },
                        { "Topic", request.Topic },
                        { "Time", item.Time },
                        { "Contents", contents }
                    }));
                }
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
                lock (FileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllLines(path, lines);
                }
            }
            return new PutLogsResponse();
        }
    }
}
