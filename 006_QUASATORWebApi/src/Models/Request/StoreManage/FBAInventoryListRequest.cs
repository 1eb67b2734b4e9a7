using System.Collections.Generic;
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.StoreManage
{
    /// <summary>
    ///     FBAInventoryList
    /// </summary>
    public class FBAInventoryListRequest : PageBaseRequest
    {
        /// <summary>
        ///     父SKU
        /// </summary>
        public string SellerSKU { get; set; }
        /// <summary>
        ///     状态列表
        /// </summary>
        public List<string> StatusCodeList { get; set; }
    }
}
