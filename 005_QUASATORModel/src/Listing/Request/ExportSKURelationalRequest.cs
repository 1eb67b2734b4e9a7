/*
 * Export parameters: a site and seller filter plus eType, each passed as text.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class ExportSKURelationalRequest
    {
        public string eType { get; set; }

        public string Site { get; set; }

        public string SellerID { get; set; }

    }
}
