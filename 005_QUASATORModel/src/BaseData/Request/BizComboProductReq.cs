// 必须加载以下命名空间

namespace QUASATOR.Model.BaseData.Request
{
    /// <summary>
    /// 套装商品定义
    /// </summary>
    public class BizComboProductReq : PageBaseModelRequest
    {
        /// <summary>
        /// Product code of the combo being queried; paging comes from PageBaseModelRequest.
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary> 
        public string CName { get; set; }
        /// <summary>
        /// 子SKU
        /// </summary> 
        public string ProductCodeChild { get; set; }
        /// <summary>
        /// 子SKU名称
        /// </summary> 
        public string CNameChild { get; set; }
        /// <summary>
        /// 维度
        /// </summary>
        public string IsShow { get; set; }
        /// <summary>
        /// String flag like IsShow; no values are enforced here.
        /// </summary>
        public string IsRegister { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
    }
}
