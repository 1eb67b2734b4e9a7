/*
 * Extends the Amazon_AdHistory record with the owning seller's ID.
 */
namespace QUASATOR.Model.AmazonPPC.Response
{
    public class QueryAdvertHistoryLogResponse:Amazon_AdHistory
    {
        public string SellerID { get; set; }
    }
}
