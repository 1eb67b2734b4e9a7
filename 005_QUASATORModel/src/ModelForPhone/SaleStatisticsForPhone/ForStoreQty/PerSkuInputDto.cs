/*
 * Input identifying one SKU by its seller, ASIN and SKU.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForStoreQty
{
    public class PerSkuInputDto
    {
        public string SellerID { get; set; }
        public string ASIN { get; set; }
        public string SKU { get; set; }
    }
}
