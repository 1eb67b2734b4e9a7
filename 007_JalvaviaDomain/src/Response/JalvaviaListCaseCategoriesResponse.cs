/*
 * Models an error reply as errors, then a list of Error entries, each with a code, field,
 * severity, category and identifiers.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class JalvaviaErrorResponse
    {
        public Errors errors { get; set; }
    }

    public class Errors
    {
        public List<Error> error { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string field { get; set; }
        /// <summary>
        /// The text shown to the user when a marketplace call fails.
        /// </summary>
        public string description { get; set; }
        public string info { get; set; }
        public string severity { get; set; }
        public string category { get; set; }
        /// <summary>
        /// Resolves to Response.ErrorIdentifiers, the same list of identifier strings that
        /// ErrorResponse uses.
        /// </summary>
        public ErrorIdentifiers errorIdentifiers { get; set; }
    }
}
