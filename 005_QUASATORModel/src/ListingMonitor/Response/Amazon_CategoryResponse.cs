/*
 * Category lookup row holding a marketplace, a category ID and two category names, CategoryEName
 * and CategoryCName.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
    public class Amazon_CategoryResponse
    {
        public string Marketplace { get; set; }
        public string CategoryID { get; set; }
        public string CategoryEName { get; set; }
        public string CategoryCName { get; set; }
    }
}
