/*
 * Exposes the retry policy so a caller can read or swap it.
 */
using Jalvavia.Sdk.Http.Retry;

namespace Jalvavia.Sdk.Http
{
    public interface IClientHttpHandler
    {
        IRetryPolicy RetryPolicy { get; set; }
    }
}
