namespace QUASATOR.Model.K3Cloud.Response
{
    /// <summary>
    /// Mapping row for display, adding order, product and processing fields to the base mapping
    /// detail.
    /// </summary>
    public class K3SALCustMatMappingResponse : K3salcustmatmappingDetail
    {
        /// <summary>
        /// 产品代码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public int OrderID { get; set; }
        /// <summary>
        /// 状态(0-未处理 1-已成功 2-已失败)
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string F_RZUM_Text { get; set; }
    }
}
