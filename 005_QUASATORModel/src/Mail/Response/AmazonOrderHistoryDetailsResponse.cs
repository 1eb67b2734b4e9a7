/*
 * Describes one order as a whole: id, status, purchase and shipment dates, service level, sales
 * channel, buyer, fulfilment channel, the split shipping address, a single ShippingAddress string
 * for display, and the list of its order lines. QueryMailsDetailResponse uses it as the one order
 * shown on the web page.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// 亚马逊订单历史明细
    /// </summary>
    public class AmazonOrderHistoryDetailsResponse
    {
        /// <summary>
        /// 亚马逊订单号
        /// </summary>
        public string OrderID { get; set; }
        /// <summary>
        /// 订单状态(Unshipped，PartiallyShipped，Shipped，InvoiceUnconfirmed，Canceled，Unfulfillable)
        /// </summary>
        public string OrderStatus { get; set; }
        /// <summary>
        /// PurchaseDate and ShipmentDate are both nullable, so either can be missing.
        /// </summary>
        public DateTime? PurchaseDate { get; set; }
        /// <summary>
        /// 物流等级
        /// </summary>
        public string ShipServiceLevel { get; set; }
        public string ShippingCountryCode { get; set; }
        public string SalesChannel { get; set; }
        /// <summary>
        /// 买家名称
        /// </summary>
        public string BuyerName { get; set; }
        /// <summary>
        /// 订单处理方式(MFN, AFN)
        /// </summary>
        public string FulfillmentChannel { get; set; }

        /// <summary>
        /// 收件人姓名或公司名
        /// </summary>
        public string ShippingName { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string ShippingStreet1 { get; set; }
        /// <summary>
        /// The split street, city, state and postal fields sit beside ShippingAddress, and nothing
        /// here builds one from the other, so whoever fills the object must keep them consistent.
        /// </summary>
        public string ShippingStreet2 { get; set; }
        public string ShippingStreet3 { get; set; }
        public string ShippingCity { get; set; }
        public string ShippingState { get; set; }
        public string ShippingPostalCode { get; set; }
        public string ShippingPhone { get; set; }
        public string BuyerEmail { get; set; }
        public DateTime? ShipmentDate { get; set; }
        /// <summary>
        /// 用于显示的收货地址
        /// </summary>
        public string ShippingAddress { get; set; }
        /// <summary>
        /// 订单详情列表
        /// </summary>
        public List<AmazonOrderDetailsResponse> amazonOrderDetailsResponses { get; set; }
    }
}
