/*
 * Paged filter for purchase details by vendor, order state, input date range, PO number, product
 * and parent product code, input user, and Chinese or English description.
 */
namespace QUASATOR.Model.Reports.Request
{
    /// <summary>
    /// Dates stay strings with no DateTime views here, and IsInStorageRateLessPercent90 is a plain
    /// flag.
    /// </summary>
    public class QueryPurchaseDetailRequest : PageBaseModelRequest
    {
        //  供应商
        public string VendorID { get; set; }

        //  单据状态
        public string OrderState { get; set; }

        //  开始时间
        public string InputDateFrom { get; set; }

        //  结束时间
        public string InputDateTo { get; set; }

        //  采购单号
        public string PONumber { get; set; }

        //  产品编码
        public string ProductCode { get; set; }

        //  父产品编码
        public string ParentProductCode { get; set; }

        //  录入人
        public string InputUserID { get; set; }

        //  中文描述
        public string ProductCName { get; set; }

        //  英文描述
        public string ProductEName { get; set; }

        //  入库率小于90%
        public bool IsInStorageRateLessPercent90 { get; set; }
    }
}
