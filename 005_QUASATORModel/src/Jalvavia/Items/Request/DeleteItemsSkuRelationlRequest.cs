namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    /// 删除关联销售关系：
    /// 销售方式、sku、货品编码、卖家id 必填
    /// </summary>
    public class DeleteItemsSkuRelationlRequest
    {
        /// <summary>
        /// 站点(可空)
        /// </summary>
        public string Site { get; set; }
        /// <summary>
        /// 销售Sku(必填)
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 货品编码(必填)
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 卖家id(可空)
        /// </summary>
        public string SellerId { get; set; }
    }
}
