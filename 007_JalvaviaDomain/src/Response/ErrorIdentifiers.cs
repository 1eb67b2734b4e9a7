/*
 * Holds the list of identifier strings attached to one error entry.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class ErrorIdentifiers
    {
        public List<string> entry { get; set; }
    }
}
