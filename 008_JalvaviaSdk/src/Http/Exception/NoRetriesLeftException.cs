/*
 * Exception reporting that every retry attempt has been spent, carrying the attempt count and the
 * last failure.
 */
using System;

namespace Jalvavia.Sdk.Http.Exception
{
    public class NoRetriesLeftException : BaseException
    {
        #region PUBLIC_MEMBERS
        public int RetryCount { get; private set; }
        #endregion PUBLIC_MEMBERS

        /// <summary>
        /// The constructor is private, so Factory is the only way to build one.
        /// </summary>
        private NoRetriesLeftException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        #region FACTORIES
        public static NoRetriesLeftException Factory(int retryCount, System.Exception innerException)
        {
            // A count of 3 gives "All 3 retry attempts spent. ", including the trailing space.
            var message = $"All {retryCount.ToString()} retry attempts spent. ";
            var exception = new NoRetriesLeftException(message, innerException)
            {
                RetryCount = retryCount
            };
            return exception;
        }
        #endregion FACTORIES
    }
}
