// Stand-in for the Aliyun OSS client (see OssClient.cs): the error the store raises.
using System;

namespace Aliyun.OSS.Common
{
    public class OssException : Exception
    {
        public OssException(string message) : base(message)
        {
        }
    }
}
