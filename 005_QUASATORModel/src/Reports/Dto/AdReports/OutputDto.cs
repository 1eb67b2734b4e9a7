/*
 * Holds one seller's report type with its totals as text.
 */
namespace QUASATOR.Model.Reports.Dto.AdReports
{
    public class OutputDto
    {
        public string SellerID { get; set; }
        public string ReportType { get; set; }
        public string TotalData { get; set; }
    }
}
