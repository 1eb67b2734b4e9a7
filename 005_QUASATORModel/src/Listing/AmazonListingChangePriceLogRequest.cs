using QUASATOR.Model.Listing.Request;

namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// Both date filters are strings, so parsing and an empty value are handled by the caller.
    /// </summary>
    public class AmazonListingChangePriceLogRequest : PageBaseModelRequest
    {
        /// <summary>
        /// sku
        /// </summary>
        public string SellerSKU { get; set; }

        /// <summary>
        /// 状态  Init：等待处理，Processing：处理中 ，Sucess：调价成功，Failure：调价失败
        /// </summary>
        public string Status { get; set; }


        /// <summary>
        /// 子任务开始日期
        /// </summary>
        public string startDateFrom { get; set; }

        /// <summary>
        /// 子任务开始日期
        /// </summary>
        public string startDateTo { get; set; }
    }
}
