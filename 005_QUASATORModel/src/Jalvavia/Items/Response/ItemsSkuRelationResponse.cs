namespace QUASATOR.Model.Jalvavia.Items.Response
{
    /// <summary>
    /// 销售关系响应对象
    /// </summary>
    public class ItemsSkuRelationResponse
    {
        /// <summary>
        /// 站点
        /// </summary>
        public string Site { get; set; }
        /// <summary>
        /// 货品数量
        /// </summary>
        public int Qty { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 货品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 货品sku 
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 货品名称
        /// </summary>
        public string CName { get; set; }
        /// <summary>
        /// 供应商Id
        /// </summary>
        public string VendorID { get; set; }
    }
}
