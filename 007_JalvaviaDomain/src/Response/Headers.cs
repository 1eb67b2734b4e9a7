/*
 * Paging counts from a reply: page size, start offset and total.
 */
namespace Jalvavia.Domain.Response
{
    public class Headers
    {
        public int limit { get; set; }

        public int offset { get; set; }

        public int totalCount { get; set; }
    }
}
