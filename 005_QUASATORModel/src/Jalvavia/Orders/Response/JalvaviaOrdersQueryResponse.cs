/*
 * Flat row for an order listing, mixing order, shipping, product and amount columns as plain
 * auto-properties with no logic. Raw codes such as OrderStatus and ShipNode_Type sit beside
 * separate display-text properties, and nothing here derives one from the other.
 */
using System;

namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 沃尔玛订单 
    /// </summary>
    public class JalvaviaOrdersQueryResponse
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string PurchaseOrderId { get; set; }
        public string CustomerOrderId { get; set; }
        public string CustomerEmailId { get; set; }
        /// <summary>
        /// Non-nullable DateTime, unlike the nullable dates in Jalvavia_Orders; an unset value
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public string ShippingName { get; set; }
        public string ShippingAddress1 { get; set; }
        public string ShippingAddress2 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingCountry { get; set; }
        public string ShipNode_Type { get; set; }
        public string ProductName { get; set; }
        /// <summary>
		/// 订单状态文本
		/// </summary>
		public string OrderStatusText { get; set; }
        public string Sku { get; set; }
        /// <summary>
        /// Raw status code; OrderStatusText above carries its display text and can disagree with it
        /// if only one is set.
        /// </summary>
        public string OrderStatus { get; set; }
        public string Brand { get; set; }
        public string ProductType { get; set; }
        /// <summary>
		/// 市场名字
		/// </summary>
		public string MarketplaceName { get; set; }
        /// <summary>
		/// 订单详情数
		/// </summary>
		public int OrderDetailCount { get; set; }
        /// <summary>
		/// 发货追踪号
		/// </summary>
		public string TrackingNumber { get; set; }
        /// <summary>
		/// 货品图片url
		/// </summary>
		public string ImageURL { get; set; }
        public string PageUrl { get; set; }
        public string ItemId { get; set; }
        /// <summary>
        /// OrderAmount and the other decimal amounts here are non-nullable, so a missing amount
        /// reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        public decimal OrderAmount { get; set; }
        /// <summary>
		/// 运输费用
		/// </summary>
		public decimal ProductPrice { get; set; }
        /// <summary>
		/// 运输费用币种
		/// </summary>
		public string ProductPriceCurrency { get; set; }
        /// <summary>
		/// 配送费
		///</summary>
		public decimal OrderShippingAmount { get; set; }
        /// <summary>
		/// 税费
		///</summary>
		public decimal OrderTaxAmount { get; set; }
        /// <summary>
		/// 预计发货日期
		/// 从如下订单生成时：创建时间 + 1天（如果规定时间后拆分成两个子订单，将会分别给出）
        /// </summary>
        public DateTime? EstimatedShipDate { get; set; }
        /// <summary>
		/// 配送中心类型文本
		/// </summary>
		public string ShipNodeTypeText { get; set; }
        /// <summary>
		/// 店铺导航
		/// </summary>
		public string Mart { get; set; }
    }
}
