using System.Collections.Generic;
using QUASATOR.Model.Jalvavia.Orders.Response;
using QUASATOR.Model.Jalvavia.Orders;

namespace QUASATOR.Model.Jalvavia.Items.Response
{
    /// <summary>
    /// 沃尔玛商品lising
    /// </summary>
    public class JalvaviaItemsQueryResponse
    {
        /// <summary>
		/// ID
		/// </summary>
		public int ID { get; set; }
        /// <summary>
		/// 卖家编号
		/// </summary>
		public string SellerID { get; set; }
        /// <summary>
		/// 销售渠道中的商品编号
		/// </summary>
        public string ItemId { get; set; }
        /// <summary>
		/// 市场名
		/// </summary>
		public string Mart { get; set; }
        /// <summary>
		/// jalvavia分配货品编号标识
		/// </summary>
		public string Sku { get; set; }
        /// <summary>
		/// 沃尔玛商品id标识符
		/// </summary>
		public string Wpid { get; set; }
        /// <summary>
		/// 商品标题
		/// </summary>
		public string ProductName { get; set; }
        /// <summary>
		/// 描述
		/// </summary>
		public string Description { get; set; }
        /// <summary>
		/// 品牌
		/// </summary>
		public string Brand { get; set; }
        /// <summary>
		/// 货品图片URL
		/// </summary>
		public string ImageURL { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 货品价格
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 商品生命周期状态
        /// </summary>
        public string LifecycleStatus { get; set; }
        /// <summary>
		/// 状态文本
		/// </summary>
		public string StatusText { get; set; }
        /// <summary>
        /// 发布状态
        /// </summary>
        public string PublishedStatus { get; set; }
        /// <summary>
        /// 货品责任人信息
        /// </summary>
        public List<SalesmanInfo> Salesman { get; set; }
        /// <summary>
        /// 责任人集合字符串, 以"/"分割
        /// </summary>
        public string SalesmanUserNames { get; set; }
        /// <summary>
        /// 可销售编号
        /// </summary>
        public int? WFSAvailToSellQty { get; set; }
        /// <summary>
        /// 沃尔玛配送中心内数量
        /// </summary>
        public int? WFSOnHandQty { get; set; }
        /// <summary>
		/// 发货类型
		/// </summary>
		public string ShipNodeType { get; set; }
        /// <summary>
		/// 库存数量
		/// </summary>
		public int? InventoryCount { get; set; }
        /// <summary>
		/// 关联货品信息
		/// </summary>
		public List<ProductRelationalResponse> ProductCodeList { get; set; }
        /// <summary>
		/// 配送类型文本
		/// </summary>
		public string ShipNodeTypeText { get; set; }
        public string PageUrl { get; set; }
        /// <summary>
        /// FreeShipping is nullable, so null means "unknown", which is separate from false.
        /// </summary>
        public bool? FreeShipping { get; set; }
    }
}
