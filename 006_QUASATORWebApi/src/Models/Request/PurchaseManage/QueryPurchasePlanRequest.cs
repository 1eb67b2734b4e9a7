/*
 * Filters a paged purchase plan list by plan, product, store, vendor, state, creator and date
 * fields, and can also carry selected row keys.
 */
using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.PurchaseManage
{  
    /// <summary>
    /// 采购计划请求类
    /// </summary>
    public class QueryPurchasePlanRequest : PageBaseRequest
    {
        public string RecordID { get; set; }
        //计划单号
        public string PLanNumber { get; set; }

        public string ProductCode { get; set; }
        //店铺
        public string StoreCode { get; set; }
        //供应商
        public List<string> VendorName { get; set; }
        /// <summary>
        /// A vendor can be given either as the list of names above or as this single id.
        /// </summary>
        public string VendorID { get; set; }
        //采购状态
        public string OrderState { get; set; }
        public string InputUser { get; set; }

        public string ProductName { get; set; }
        public string CreateDateFrom { get; set; }
        public string CreateDateTo { get; set; }

        ///作废状态
        public string cbStop { get; set; }

        /// <summary>
        /// These flags are strings, while IsRegister below is a bool that is false when omitted.
        /// </summary>
        public string IsMultiLevelAudit { get; set; }
        public string IsOnlySelf { get; set; }

        public List<string> SelectedRowKeys { get; set; }
         
        public string UserID { get; set; }
        public string IsShow { get; set; }
        public bool IsRegister { get; set; } 
    }

}
