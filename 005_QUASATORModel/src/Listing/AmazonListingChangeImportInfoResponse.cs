/*
 * Carries one import row for a seller's SKU, with nullable Quantity and Price so that a missing
 * value stays apart from zero, and Errorinfo text for that row.
 */
namespace QUASATOR.Model.Listing
{
    public class AmazonListingChangeImportInfoResponse
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }


        public int? Quantity { get; set; }

        public decimal? Price { get; set; }

        public string Errorinfo { get; set; }
    }
}
