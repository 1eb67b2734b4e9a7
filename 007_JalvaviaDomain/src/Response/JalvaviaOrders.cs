using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class Meta
    {
        public int totalCount { get; set; }
        public int limit { get; set; }
        /// <summary>
        /// Pass this cursor back to fetch the next page of orders.
        /// </summary>
        public string nextCursor { get; set; }
    }

    public class Elements
    {
        public List<OrderItem> order { get; set; }
    }

    /// <summary>
    /// A class named List hides the generic type name here, so List&lt;T&gt; is not used in this
    /// file.
    /// </summary>
    public class List
    {
        public Meta meta { get; set; }
        public Elements elements { get; set; }

    }

    public class AllOrderResponse
    {
        /// <summary>
        /// The orders reply nests as list, then elements, then order.
        /// </summary>
        public List list { get; set; }
    }
}
