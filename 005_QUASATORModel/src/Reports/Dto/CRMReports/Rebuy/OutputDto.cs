/*
 * Result row carrying a seller, a buyer's name and email, and an integer OrderedCount.
 */
namespace QUASATOR.Model.Reports.Dto.CRMReports.Rebuy
{
    public class OutputDto
    {
        public string SellerID { get; set; }

        public string BuyerName { get; set; }

        public string BuyerEmail { get; set; }

        public int OrderedCount { get; set; }
    }
}
