/*
 * Review list row for one ASIN: identity, category, title and image, old and new rating counts
 * with their change, and a change count for each star level.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonReviewListResponse
    {
        public int ID { get; set; }

        public string MarketPlaceName { get; set; }
        public string InputUserID { get; set; }
        public string Asin { get; set; }

        public string PASIN { get; set; }

        public string CategoryName { get; set; }

        public string Title { get; set; }
        public string ImageUrl { get; set; }

        
        public int OldRatings { get; set; }

        public int NewRatings { get; set; }

        /// <summary>
        /// RatingChange is stored rather than computed here from OldRatings and NewRatings, so the
        /// values can disagree.
        /// </summary>
        public int RatingChange { get; set; }

        public int CompanyID { get; set; }

        public int IsParent { get; set; }

        public int Star1Change { get; set; }
        public int Star2Change { get; set; }
        public int Star3Change { get; set; }
        public int Star4Change { get; set; }
        public int Star5Change { get; set; }

        
    }
}
