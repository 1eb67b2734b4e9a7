using System;
namespace QUASATOR.Model.Jalvavia.Orders.Response
{
    /// <summary>
    /// 订单买家信息
    /// </summary>
    public class JalvaviaOrderBuyerInfoResponse
    {
        /// <summary>
		///客户邮箱
        /// </summary>
        public string BuyerEmail { get; set; }
   
       /// <summary>
		/// 下单日期
        /// </summary>
        public DateTime? OrderDate { get; set; }

       /// <summary>
		/// 交货日期
        /// </summary>
        public DateTime? EstimatedDeliveryDate { get; set; }

       /// <summary>
		/// 收件人电话
        /// </summary>
        public string ShippingPhone { get; set; }

       /// <summary>
		/// 采购订单id
        /// </summary>
        public string PurchaseOrderId { get; set; }

       /// <summary>
		/// 收件人
        /// </summary>
        public string ShippingName { get; set; }

       /// <summary>
		/// 收件人地址
        /// </summary>
        public string ShippingAddress1 { get; set; }

        /// <summary>
        /// Like the stored order, the second address line has no comment and may be empty.
        /// </summary>
        public string ShippingAddress2 { get; set; }

       /// <summary>
		/// 收件人地址的城市
        /// </summary>
        public string ShippingCity { get; set; }

       /// <summary>
		/// 收件人地址的城市的州
        /// </summary>
        public string ShippingState { get; set; }

       /// <summary>
		/// 收件人的城市的州的邮政编码
        /// </summary>
        public string ShippingPostalCode { get; set; }

       /// <summary>
		/// 收件人的城市的国家代
        /// </summary>
        public string ShippingCountry { get; set; }

       /// <summary>
		/// 运输类别
        /// </summary>
        public string ShipNode_Type { get; set; }

    }
}
