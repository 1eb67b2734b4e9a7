/*
 * Filter fields for importing from listings, all held as strings.
 */
namespace QUASATOR.Model.BaseData.Request
{
    public class ImportFromListingRequest
    {
        /// <summary>
        /// StartTime and EndTime are strings, so date parsing and range checks happen outside this
        /// class.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Title { get; set; }
        public string SKU { get; set; }
        public string SellerID { get; set; }
        public string SellingStatus { get; set; }
        public string FulfillmentChannel { get; set; }
        public ImportFromListingRequest()
        {
        }
    }
}
