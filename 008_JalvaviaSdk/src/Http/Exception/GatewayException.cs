/*
 * HTTP-level exception for gateway errors, with or without an inner exception.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class GatewayException : HttpException
    {
        public GatewayException(string message) : base(message)
        {
        }

        public GatewayException(string message, System.Exception exception) : base(message, exception)
        {
        }
    }
}
