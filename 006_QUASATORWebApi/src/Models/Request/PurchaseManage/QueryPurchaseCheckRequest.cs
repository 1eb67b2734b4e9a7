using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.PurchaseManage
{
    /// <summary>
    /// Filter for purchase inspection records, with paging taken from PageBaseRequest.
    /// </summary>
    public class QueryPurchaseCheckRequest : PageBaseRequest
    {
        /// <summary>
        /// 采购验货单号
        /// </summary>
        public string PCNumber { get; set; }
        /// <summary>
        /// PO编码
        /// </summary>
        public string PoNumber { get; set; }
        /// <summary>
        /// 发站人日期起
        /// </summary>
        public string InputDateFrom { get; set; }
        /// <summary>
        /// 发站人日期止
        /// </summary>
        public string InputDateTo { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string SendNO { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string VendorID { get; set; }
        /// <summary>
        /// 产品中文名
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 验货状态
        /// </summary>
        public string CheckState { get; set; }
        /// <summary>
        /// 过账状态
        /// </summary>
        public string PostingState { get; set; }
        /// <summary>
        /// Keys of rows the user has ticked. It may be null or empty when no rows are picked, so
        /// callers must handle both.
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
    }

}
