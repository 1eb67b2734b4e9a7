/*
 * Paging and sorting base for queries: a page number, a page size, a sort field and a sort type as
 * text.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class ListingPageBaseReq
    {
        public int PageNum { get; set; }

        public int PageSize { get; set; }

        public string SortType { get; set; }

        public string SortField { get; set; }
    }
}
