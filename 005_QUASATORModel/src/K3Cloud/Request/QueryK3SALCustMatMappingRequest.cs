namespace QUASATOR.Model.K3Cloud.Request
{
    /// <summary>
    /// Paged filter for customer material mappings; every filter is a string, so empty means unset.
    /// </summary>
    public class QueryK3SALCustMatMappingRequest : PageBaseModelRequest
    {
  /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// 销售SKU
        /// </summary>
        public string ProductSKU { get; set; }

        /// <summary>
        /// 产品编号 
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 状态
        /// 0-未处理 1-已成功 2-已失败
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }
    }
}
