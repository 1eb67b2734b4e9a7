/*
 * One monitored review: Name and Date, the ASIN and marketplace, review ID, title, text, a
 * verified-purchase flag and star count, plus listing title, image, link and lister.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonReviewMonitoringResponse
    {
        public int ID { get; set; }
        public string Name { get; set; }

        public DateTime Date { get; set; }

        public string ASIN { get; set; }

        public string MarketPlaceName { get; set; }

        public string ReviewID { get; set; }

        public string Title { get; set; }

        public string ContentText { get; set; }

        public bool AmazonVerifiedPurchase { get; set; }

        /// <summary>
        /// A whole-number star value, unlike the decimal star averages in the report rows.
        /// </summary>
        public int Star { get; set; }

        public DateTime AddDate { get; set; }
        public string ImageUrl { get; set; }
        public string ListingTitle { get; set; }

        public string Href { get; set; }
        public string Lister { get; set; }
        public int RID { get; set; }





    }
}
