using QUASATOR.Model;

namespace QUASATOR.Model.Jalvavia.Items
{
    /// <summary>
    /// 沃尔玛商品lising
    /// </summary>
    public class QueryJalvaviaItemsRequest : PageBaseModelRequest
    {
        #region Model
        /// <summary>
		/// 市场名称
		/// </summary>
		public string MarketplaceName { get; set; }
        /// <summary>
        /// 卖家编号
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 销售渠道中的商品编号
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// 货品编号
        /// </summary>
        public string Sku { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 配送类型
        /// </summary>
        public string ShipNodeType { get; set; }
        /// <summary>
        /// 刊登状态
        /// </summary>
        public string PublishedStatus { get; set; }
        #endregion Model
    }
}
