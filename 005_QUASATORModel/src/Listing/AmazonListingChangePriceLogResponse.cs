/*
 * Adds an Asin1 string to the fields of the AmazonChangepricetask it extends.
 */
namespace QUASATOR.Model.Listing
{
    public class AmazonListingChangePriceLogResponse : AmazonChangepricetask
    {
        public string Asin1 { get; set; }
    }
}
