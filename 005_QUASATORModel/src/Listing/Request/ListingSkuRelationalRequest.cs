/*
 * Filters listing-to-product relation rows by SKU, product code, product name, site, seller and
 * input date range, with the dates kept as strings.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class ListingSkuRelationalRequest : PageBaseModelRequest
    {
        public string SKU { get; set; }

        public string ProductCode { get; set; }

        public string Site { get; set; }

        public string SellerID { get; set; }
        public string SellerIDS { get; set; }

        public string ProductName { get; set; }

        public string InputDateFrom { get; set; }

        public string InputDateTo { get; set; }
    }
}
