/*
 * Holds one seller performance row: an ID, a code and a name, the seller ID, three decimal rates,
 * and an integer ProductCompliance value.
 */
namespace QUASATOR.Model.Reports.Response
{
    public  class AmazonPerformanceReportResponse
    {
        public int ID { get; set; }

        //供应商ID
        public string Code { get; set; }

        //供应商名称
        public string CName { get; set; }

        public string SellerID { get; set; }

        public decimal ODR_Rate { get; set; }
        public decimal CR_7Day_Rate { get; set; }
        public decimal LSR_7Day_Rate { get; set; }


        public int ProductCompliance { get; set; }
    }
}
