using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class JalvaviaErrorResponse
    {
        /// <summary>
        /// The reply nests as errors, then error, then a list of entries.
        /// </summary>
        public Errors errors { get; set; }
    }

    public class Errors
    {
        public List<Error> error { get; set; }
    }
}
