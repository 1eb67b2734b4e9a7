using System;
namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 订单产品详情
    /// </summary>
    public class JalvaviaOrderItemsResponse
    {
        /// <summary>
        /// The SKU and LineNumber together identify one item line within a purchase order.
        /// </summary>
        public string Sku { get; set; }

       /// <summary>
		/// 商品英文名称
        /// </summary>
        public string ProductName { get; set; }

       /// <summary>
		/// 产品图片url
        /// </summary>
        public string ImageUrl { get; set; }

       /// <summary>
		/// 商品重量
        /// </summary>
        public decimal? Weight { get; set; }

       /// <summary>
		/// 商品重量
        /// </summary>
        public string Unit { get; set; }

       /// <summary>
		/// 行号
        /// </summary>
        public string LineNumber { get; set; }
             
       
        /// <summary>
		/// 产品运输
        /// </summary>
        public decimal? ProductPrice { get; set; }

        /// <summary>
		/// 产品运输币种
        /// </summary>
        public string ProductPriceCurrency { get; set; }

       /// <summary>
		/// 产品运输
        /// </summary>
        public string ShipMethod { get; set; }

       /// <summary>
		/// 产品运输
        /// </summary>
        public decimal? Amount { get; set; }

       /// <summary>
		/// 订单状态
        /// </summary>
        public string OrderStatus { get; set; }

        /// <summary>
        /// The method code and purchase order ID repeat the order-level values, so each item row
        /// can stand alone.
        /// </summary>
        public string MethodCode { get; set; }

        public string PurchaseOrderId { get; set; }

       /// <summary>
		/// <br>UPC</br>
        /// </summary>
        public string Upc { get; set; }

        /// <summary>
        /// The ship time stays null until the line has shipped; TrackingNumber and Carrier follow
        /// the same pattern.
        /// </summary>
        public DateTime? ShipDateTime { get; set; }

       /// <summary>
		/// 发货单号
        /// </summary>
        public string TrackingNumber { get; set; }

       /// <summary>
		/// 货运公司
        /// </summary>
        public string Carrier { get; set; }

       /// <summary>
		/// 发货类型
        /// </summary>
        public string ShipNode_Type { get; set; }

       /// <summary>
		/// 跟踪url
        /// </summary>
        public string TrackingURL { get; set; }

    }
}
