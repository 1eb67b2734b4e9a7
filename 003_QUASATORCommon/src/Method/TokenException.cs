/*
 * Exception type carrying a message, which defaults to empty.
 */
using System;

namespace QUASATOR.Common.Method
{
    public class TokenException : Exception
    {
        public TokenException(string message = "") : base(message)
        {
        }
    }
}
