/*
 * Filters a paged purchase order list by order, product, vendor, payment, user, store and tracking
 * fields. Every filter is optional, and none carries a validation attribute.
 */
using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.PurchaseManage
{
    /// <summary>
    /// 采购单查询请求实体类
    /// </summary>
    public class QueryPurchaseOrderRequest : PageBaseRequest
    {
        public string PONumber { get; set; }
        public string ProductCode { get; set; }
        public string VendorID { get; set; }
        public string OrderState { get; set; }
        /// <summary>
        /// The input date bounds are strings, so parsing them and checking their format fall to the
        /// code that handles the request.
        /// </summary>
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
        public string PayStatus { get; set; }
        public string OrderInputUser { get; set; }
        public string TrackingNumber { get; set; }
        public string ProductEName { get; set; }
        public string PaymentModeCode { get; set; }
        /// <summary>
        /// The store filter takes several values, unlike the single-string filters around it.
        /// </summary>
        public List<string> Store { get; set; }
        public string ProductCName { get; set; }
        public string VendorSKU { get; set; }
        public string Purchaser { get; set; }
        public string Developer { get; set; }
        public string PoCompany { get; set; }
        public string SoNo { get; set; }
        public string ParentProductCode { get; set; }
        /// <summary>
        /// Nullable bool, so it can be true, false or left unset.
        /// </summary>
        public bool? cbStop { get; set; }
    }

}
