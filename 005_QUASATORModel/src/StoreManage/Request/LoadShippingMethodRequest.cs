/*
 * Request with a required Token and the SellerID whose shipping methods are to be loaded.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.StoreManage.Request
{
    public class LoadShippingMethodRequest
    {
        [Required(ErrorMessage = "token不能为空!")]
        public string Token { get; set; }

        public string SellerID { get; set; }

    }
}
