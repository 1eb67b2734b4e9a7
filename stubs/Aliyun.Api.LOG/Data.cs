// Stand-in for the log entry of Aliyun's log service client (Aliyun.Api.LOG.Data.LogItem).
using System.Collections.Generic;

namespace Aliyun.Api.LOG.Data
{
    public class LogItem
    {
        /// <summary>Unix time of the entry, in seconds.</summary>
        public uint Time { get; set; }

        /// <summary>The entry's fields in the order they were pushed.</summary>
        public List<KeyValuePair<string, string>> Contents { get; } = new List<KeyValuePair<string, string>>();

        public void PushBack(string key, string value)
        {
            Contents.Add(new KeyValuePair<string, string>(key, value));
        }
    }
}
