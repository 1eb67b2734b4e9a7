/*
 * A paged query for purchase plans, with paging inherited from PageBaseModelRequest. Switches such
 * as cbStop, IsMultiLevelAudit, IsOnlySelf and IsShow are strings, not booleans; only IsRegister
 * is a bool.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Request
{    
    public class QueryPurchasePlan : PageBaseModelRequest
    {
        public string RecordID { get; set; }
        public string PLanNumber { get; set; }
        public string ProductCode { get; set; }
        public string StoreCode { get; set; }
        /// <summary>
        /// A list of vendor names, unlike the single VendorID string.
        /// </summary>
        public List<string> VendorName { get; set; }
        public string VendorID { get; set; }
        public string OrderState { get; set; }
        public string InputUser { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// The create-date range is kept as text and is not parsed here.
        /// </summary>
        public string CreateDateFrom { get; set; }
        public string CreateDateTo { get; set; }


        public string cbStop { get; set; }
        public string IsMultiLevelAudit { get; set; }
        public string IsOnlySelf { get; set; }
        public List<string> SelectedRowKeys { get; set; }

        public string UserID { get; set; }
        public string IsShow { get; set; }
        //true  可以注册    flase 没有注册
        public bool IsRegister { get; set; }
    }
}
