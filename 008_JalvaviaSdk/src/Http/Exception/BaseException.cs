/*
 * Common base exception for the SDK, wrapping a message and an optional inner exception.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class BaseException : System.Exception
    {
        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, System.Exception exception) : base(message, exception)
        {
        }
    }
}
