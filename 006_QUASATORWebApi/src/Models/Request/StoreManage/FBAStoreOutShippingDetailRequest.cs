using System.Collections.Generic;
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.StoreManage
{
    /// <summary>
    ///     FBAStoreOutShippingDetail
    /// </summary>
    public class FBAStoreOutShippingDetailRequest : PageBaseRequest
    {
        /// <summary>
        ///     状态列表
        /// </summary>
        public List<string> StatusCodeList { get; set; }
        /// <summary>
        ///     SKU
        /// </summary>
        public string SellerSKU { get; set; }
        /// <summary>
        ///     亚马逊SKU
        /// </summary>
        public string FnSku { get; set; }
    }
}
