/*
 * One report row per date, with every metric, including CPC, carried as text rather than a number.
 */
namespace QUASATOR.Model.AmazonPPC.Response
{
    public class AdvertReportResponse
    {
        public string ReportDate { get; set; }
        public string Clicks { get; set; }
        public string Impressions { get; set; }
        public string Cost { get; set; }
        public string Sales { get; set; }
        public string Orders { get; set; }
        public string CPC { get; set; }
    }
}
