/*
 * Searches products by name, code and vendor, using the page and sort settings from the base
 * class.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class QueryProductItemChooseRequest : ListingPageBaseReq
    {
        public string ProductName { get; set; }

        public string ProductCode { get; set; }

        public string VendorID { get; set; }
    }
}
