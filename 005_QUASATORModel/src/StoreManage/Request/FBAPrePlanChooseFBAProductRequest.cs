/*
 * Paged request for choosing listings, with a required Token, optional outbound store and seller,
 * and a SearchKey/SearchVal pair. Required only takes effect when DataAnnotations validation runs.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.StoreManage.Request
{
    public class FBAPrePlanChooseFBAProductRequest : PageBaseModelRequest
    {
        [Required(ErrorMessage = "token不能为空!")]
        public string Token { get; set; }


        /// <summary>
        /// 出货仓
        /// </summary>
        public string OutStoreID { get; set; }

        public string SellerID { get; set; }

        public string SearchKey { get; set; }


        public string SearchVal { get; set; }



    }
}
