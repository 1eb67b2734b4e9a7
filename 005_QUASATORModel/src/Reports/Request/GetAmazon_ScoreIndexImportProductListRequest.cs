/*
 * Extends the paging request with an order date range passed as unparsed strings.
 */
namespace QUASATOR.Model.Reports.Request
{
    public class GetAmazon_ScoreIndexImportProductListRequest: PageBaseModelRequest
    {

        public string OrderStartDate { get; set; }
        public string OrderEndDate { get; set; }
        
    }
}
