/*
 * One date, kept as text, with a count for each star level from one to five.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
    public class GetReviewStarDetailsResponse
    {
        public string Date { get; set; }
        public int Star1    { get; set; }
        public int Star2 { get; set; }
        public int Star3 { get; set; }
        public int Star4 { get; set; }
        public int Star5 { get; set; }
    }
}
