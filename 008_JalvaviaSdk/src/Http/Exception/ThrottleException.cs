/*
 * HTTP-level exception for throttled requests, with or without an inner exception.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class ThrottleException : HttpException
    {
        public ThrottleException(string message) : base(message)
        {
        }

        public ThrottleException(string message, System.Exception exception) : base(message, exception)
        {
        }
    }
}
