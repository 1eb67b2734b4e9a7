/*
 * Keyword-monitoring ASIN row for display. Every field except AVGStar is a string, including the
 * ID, the counts and the dates, so any number or date arrives as text and needs parsing before
 * arithmetic or sorting.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonKeywordsMonitoringAsinResponse
    {

        public string ID { get; set; }
        public string Asin { get; set; }
        public decimal AVGStar { get; set; }
        public string CompanyID { get; set; }
        public string ImageUrl { get; set; }
        public string Title { get; set; }
        public string InputDate { get; set; }
        public string InputUserID { get; set; }
        public string IsValid { get; set; }
        public string MarketPlaceName { get; set; }
        public string ReviewTotal { get; set; }
        public string UpdateTime { get; set; }
        public string UpdateUserID { get; set; }
        public string TotalKeywordsCount { get; set; }

    }
}
