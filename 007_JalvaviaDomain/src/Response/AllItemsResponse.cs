using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    /// <summary>
    /// This class is used to store all items list
    /// </summary>
    public class AllItemsResponse
    {
        /// <summary>
        /// Error entries travel in the same body as the items, so check both lists.
        /// </summary>
        public List<ErrorResponse> error { get; set; }
        public AdditionalAttributes additionalAttributes { get; set; }
        public List<ItemResponseItem> ItemResponse { get; set; }
        public int totalItems { get; set; }
        /// <summary>
        /// Pass this cursor back to fetch the next page of items.
        /// </summary>
        public string nextCursor { get; set; }
    }

   
}
