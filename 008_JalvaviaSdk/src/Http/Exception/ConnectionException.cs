/*
 * HTTP-level exception for connection failures, which always carries the underlying exception.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class ConnectionException : HttpException
    {
        public ConnectionException(string message, System.Exception ex) : base(message, ex)
        {
        }
    }
}
