using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.PurchaseManage
{
    /// <summary>
    /// 查询应急采购请求实体类
    /// </summary>
    public class QueryEmergencyPurchaseRequest : PageBaseRequest
    {
        /// <summary>
        /// 店铺
        /// </summary>
        public string StoreID  { get; set; }
        /// <summary>
        /// 采购员
        /// </summary>
        public string Purchaser  { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public List<string> VendorName   { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID   { get; set; }
        /// <summary>
        /// 是否查询安全库存
        /// </summary>
        public bool IsSafeStock  { get; set; }
        /// <summary>
        /// 1688账号
        /// </summary>
        public string p1688Account  { get; set; }
    }

}
