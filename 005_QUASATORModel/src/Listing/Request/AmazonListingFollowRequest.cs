/*
 * Listing request whose fields carry DataAnnotations Required attributes with messages. A
 * validator that runs data annotations reports a missing seller, ASIN, seller SKU or condition
 * type.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.Listing.Request
{
    public class AmazonListingFollowRequest
    {
        [Required(ErrorMessage = "店铺不能为空")]
        public string SellerID { get; set; }
        [Required(ErrorMessage = "ASIN不能为空")]
        public string ASIN { get; set; }
        [Required(ErrorMessage = "SellerSku不能为空")]
        public string SellerSku { get; set; }
        /// <summary>
        /// StandardProductID defaults to "ASIN", so callers may omit it.
        /// </summary>
        public string StandardProductID { get; set; } = "ASIN";
        [Required(ErrorMessage = "ConditionType不能为空")]
        public string ConditionType { get; set; }

        public string ConditionNote { get; set; }
        [Required(ErrorMessage = "价格不能为空")]
        public decimal Price { get; set; }

        public string Fulfillment { get; set; }
        /// <summary>
        /// Quantity defaults to 0, while batteries_required is nullable and stays null when it is
        /// not given.
        /// </summary>
        public int Quantity { get; set; }

        public int? batteries_required { get; set; }

        public string supplier_declared_dg_hz_regulation1 { get; set; }




    }
}
