/*
 * Client-side error exception whose Reason property always holds the same text as its message.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class ClientException : BaseException
    {
        /// <summary>
        /// The reason for the client error.
        /// </summary>
        public string Reason { get; private set; }

        public ClientException(string message) : base(message)
        {
            Reason = message;
        }

        public ClientException(string message, System.Exception ex) : base(message, ex)
        {
            Reason = message;
        }
    }
}
