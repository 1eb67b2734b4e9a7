/*
 * Input keyed by a seller ID and a parent ASIN.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForStoreQty
{
    public class PerPasinInputDto
    {
        public string SellerID { get; set; }
        /// <summary>
        /// 父ASIN
        /// </summary>
        public string PASIN { get; set; }
    }
}
