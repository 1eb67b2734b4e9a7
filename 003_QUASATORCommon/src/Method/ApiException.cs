using System;

namespace QUASATOR.Common.Method
{
    /// <summary>
    /// A failed call to an outside API; the exception filter answers it with its message.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string message) : base(message)
        {
        }
    }
}
