/*
 * Filters a paged list of combo products by parent and child product code and name, display and
 * registration flags, and user.
 */
using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.BaseData
{
    /// <summary>
    /// 组合产品主列表请求类
    /// </summary>
    public class BizComboProductRequest : PageBaseRequest
    {
        public string ProductCode { get; set; }
        public string CName { get; set; }
        public string ProductCodeChild { get; set; }
        public string CNameChild { get; set; }
        public string IsShow { get; set; }
        public string IsRegister { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// Explicit row keys; no attribute requires this list, so it may be null.
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
    }

}
