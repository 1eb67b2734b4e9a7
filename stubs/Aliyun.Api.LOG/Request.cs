// Stand-in for the request and response of Aliyun's log service client (Aliyun.Api.LOG.Request,
// Aliyun.Api.LOG.Response).
using System.Collections.Generic;
using Aliyun.Api.LOG.Data;

namespace Aliyun.Api.LOG.Request
{
    public class PutLogsRequest
    {
        public string Project { get; set; }

        public string Topic { get; set; }

        public string Logstore { get; set; }

        public List<LogItem> LogItems { get; set; }
    }
}

namespace Aliyun.Api.LOG.Response
{
    public class PutLogsResponse
    {
    }
}
