/*
 * Base exception for HTTP-level failures; the connection, gateway and throttle exceptions derive
 * from it.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class HttpException : BaseException
    {
        public HttpException(string message) : base(message)
        {
        }

        public HttpException(string message, System.Exception exception) : base(message, exception)
        {
        }
    }
}
