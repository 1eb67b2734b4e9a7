using System;

namespace AmazonSPAPISDK.ExceptionExt
{
    /// <summary>
    /// No reply came back from a call.
    /// </summary>
    public class HttpResultException : Exception
    {
        public HttpResultException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A reply that could not be read as the expected type; HttpResult keeps the raw body.
    /// </summary>
    public class ApiResponseErrorException : Exception
    {
        public ApiResponseErrorException(string message, string httpResult) : base(message)
        {
            HttpResult = httpResult;
        }

        public ApiResponseErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public string HttpResult { get; }
    }
}
