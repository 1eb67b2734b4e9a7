/*
 * One row of the review monitor report: an ASIN with its marketplace, category, star figures,
 * critical and positive counts, parent link, title, image and totals.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonReviewMonitorReport
    {
        public int ID { get; set; }
        public string ASIN { get; set; }
        public string MarketPlaceName { get; set; }
        public string CategoryName { get; set; }
        public decimal AVGStar { get; set; }
        public int CriticalCount { get; set; }
        public int PositiveCount { get; set; }
        public string PASIN { get; set; }
        /// <summary>
        /// This flag is an integer rather than a bool, and the values it may take are not fixed in
        /// this class.
        /// </summary>
        public int IsParent { get; set; }
        public DateTime LastUpdate { get; set; }
        public int CompanyID { get; set; }
        public string Title { get; set; }

        public string ImageUrl { get; set; }

        public int Ratings { get; set; }

        public decimal ShowStar { get; set; }
        public int TotalCount { get; set; }
    }
}
