namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    /// 查询销售关系请求对象
    /// </summary>
    public class QueryItemsSkuRelationalRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; } = "Jalvavia";
        /// <summary>
        /// Sku
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 货品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 货品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public string VendorID { get; set; }
    }
}
