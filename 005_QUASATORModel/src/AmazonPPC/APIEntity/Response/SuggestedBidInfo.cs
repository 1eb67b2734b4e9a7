/*
 * Suggested bid together with the lower and upper ends of its range.
 */
namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    public class SuggestedBidInfo
    {
        public decimal suggested { get; set; }
        public decimal rangeStart { get; set; }
        public decimal rangeEnd { get; set; }
    }
}
