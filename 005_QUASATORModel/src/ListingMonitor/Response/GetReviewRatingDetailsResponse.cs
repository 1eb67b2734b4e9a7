/*
 * One point of a ratings series, holding a date and the rating count at that date.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class GetReviewRatingDetailsResponse
    {
        public DateTime InputDate { get; set; }
        public int Ratings  { get; set; }
    }
}
