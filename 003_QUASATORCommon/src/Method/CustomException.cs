using System;

namespace QUASATOR.Common.Method
{
    /// <summary>
    /// A business error whose message is meant for the user.
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }
}
