// Stand-in for the date helper of Aliyun's log service client (Aliyun.Api.LOG.Common.Utilities).
using System;

namespace Aliyun.Api.LOG.Common.Utilities
{
    public static class DateUtils
    {
        /// <summary>The current Unix time, in seconds.</summary>
        public static uint TimeSpan()
        {
            return (uint)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
