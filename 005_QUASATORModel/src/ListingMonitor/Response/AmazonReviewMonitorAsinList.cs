/*
 * Monitored ASIN row with parent ASIN, title, image, category, lister, last review id and time,
 * and totals for stars and review count.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonReviewMonitorAsinList
    {
        public string ASIN { get; set; }
        public string ImageUrl { get; set; }
        public string Title { get; set; }
        public string PASIN { get; set; }
        public int ID { get; set; }
        public DateTime InputDate { get; set; }
        public string InputUserID { get; set; }
        public string CategoryName { get; set; }
        public string LastReviewId { get; set; }
        /// <summary>
        /// InputDate and LastTime are non-nullable, so a missing value shows as DateTime.MinValue.
        /// </summary>
        public DateTime LastTime { get; set; }
        public string MarketPlaceName { get; set; }
        public decimal TotalStar { get; set; }
        public int TotalReviewCount { get; set; }
        
        public string Lister { get; set; }
    }
}
