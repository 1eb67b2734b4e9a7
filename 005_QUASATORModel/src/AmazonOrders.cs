using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Order header, one row per order. The identity ID is the key, so OrderId is not kept unique
    /// by this mapping; look orders up by SellerID and OrderId.
    /// </summary>
    [SugarTable("Amazon_Orders")]
    public class AmazonOrders
    {
        /// <summary>
        /// Desc:主键自增ID
        /// Default:
        /// Nullable: False
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Desc:店铺名称
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Desc:订单ID
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "OrderId")]
        public string OrderId { get; set; }
        /// <summary>
        /// Desc:收货类型 自发货 FBA
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "FulfillmentChannel")]
        public string FulfillmentChannel { get; set; }
        /// <summary>
        /// Desc:订单状态更新时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateDate")]
        public DateTime? LastUpdateDate { get; set; }
        /// <summary>
        /// Desc:订单状态
        /// Pending
        /// 订单已创建。在13天的时间内，订单保留待处理状态以完成付款授权。在此之后，订单状态将变为取消状态。
        /// Unshipped
        /// 付款信息已确认，所有订单项目已准备好进行配送。
        /// PartiallyShipped
        /// 部分订单项目已配送
        /// Shipped
        /// 所有订单项目均已配送
        /// Canceled
        /// 订单已被取消
        /// Unfulfillable
        /// 使用Fulfillment By Amazon下单且无法完成订单内容的订单将在物流中心内被取消。如果您使用自发货，则订单将显示已发货或取消状态，以获得订单。
        /// </summary>
        [SugarColumn(ColumnName = "OrderStatus")]
        public string OrderStatus { get; set; }
        /// <summary>
        /// Desc:订单的销售来源。例如：亚马逊的Non-Amazon，Business2B的网站www.Amazon.com
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "OrderChannel")]
        public string OrderChannel { get; set; }
        /// <summary>
        /// Desc:发货商品数量
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippedItemNumber")]
        public int? ShippedItemNumber { get; set; }
        /// <summary>
        /// Desc:未发货商品数量
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "UnshippedItemNumber")]
        public int? UnshippedItemNumber { get; set; }
        /// <summary>
        /// Desc:订单金额
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "OrderAmount")]
        public decimal? OrderAmount { get; set; }
        /// <summary>
        /// Desc:订单币种
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "OrderCurrency")]
        public string OrderCurrency { get; set; }
        /// <summary>
        /// Desc:购买时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "PurchaseDate")]
        public DateTime? PurchaseDate { get; set; }
        /// <summary>
        /// Desc:销售平台
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "SalesChannel")]
        public string SalesChannel { get; set; }
        /// <summary>
        /// Desc:买家邮箱地址
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "BuyerEmail")]
        public string BuyerEmail { get; set; }
        /// <summary>
        /// Desc:买家名称
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "BuyerName")]
        public string BuyerName { get; set; }
        /// <summary>
        /// Desc:买家ID
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "BuyerID")]
        public string BuyerID { get; set; }
        /// <summary>
        /// Desc:发货地址姓名
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingName")]
        public string ShippingName { get; set; }
        /// <summary>
        /// Desc:发货地址1
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingStreet1")]
        public string ShippingStreet1 { get; set; }
        /// <summary>
        /// Desc:发货地址2
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingStreet2")]
        public string ShippingStreet2 { get; set; }
        /// <summary>
        /// Desc:发货地址3
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingStreet3")]
        public string ShippingStreet3 { get; set; }
        /// <summary>
        /// Desc:发货地址城市
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingCity")]
        public string ShippingCity { get; set; }
        /// <summary>
        /// Desc:发货地址国家代码
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingCountryCode")]
        public string ShippingCountryCode { get; set; }
        /// <summary>
        /// Desc:发货地址国家
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingCountryName")]
        public string ShippingCountryName { get; set; }
        /// <summary>
        /// Desc:发货地址省市
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingState")]
        public string ShippingState { get; set; }
        /// <summary>
        /// Desc:邮编
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingPostalCode")]
        public string ShippingPostalCode { get; set; }
        /// <summary>
        /// Desc:收件人电话
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingPhone")]
        public string ShippingPhone { get; set; }
        /// <summary>
        /// Desc:物流服务级别
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShipServiceLevel")]
        public string ShipServiceLevel { get; set; }
        /// <summary>
        /// Desc:确认状态
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ConfirmStatus")]
        public string ConfirmStatus { get; set; }
        /// <summary>
        /// Desc:物流承运方
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "Carrier")]
        public string Carrier { get; set; }
        /// <summary>
        /// Desc:快递单号
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }
        /// <summary>
        /// Desc:订单项目
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "DownOrderItem")]
        public string DownOrderItem { get; set; }
        /// <summary>
        /// Desc:更新人
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// Desc:添加状态
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "DownloadStatus")]
        public string DownloadStatus { get; set; }
        /// <summary>
        /// Desc:添加时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "DownloadTime")]
        public DateTime? DownloadTime { get; set; }
        /// <summary>
        /// Desc:物流方式，buyer-selected第三方，std-origin自发货，std-us亚马逊承运，exp-us亚马逊承运，oth-us亚马逊承运，
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMethod")]
        public string ShippingMethod { get; set; }
        /// <summary>
        /// Desc:邮件状态
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "MailStatus")]
        public string MailStatus { get; set; }
        /// <summary>
        /// Desc:邮件状态2
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "MailStatus2")]
        public string MailStatus2 { get; set; }
        /// <summary>
        /// Desc:更新买家ID时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "UpdateBuyerIDTime")]
        public DateTime? UpdateBuyerIDTime { get; set; }
        /// <summary>
        /// Desc:出货日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentDate")]
        public DateTime? ShipmentDate { get; set; }
        /// <summary>
        /// Desc:预计到达日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "EstimatedArrivalDate")]
        public DateTime? EstimatedArrivalDate { get; set; }
        /// <summary>
        /// Desc:更新物流时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "UpdateShipmentDateTime")]
        public DateTime? UpdateShipmentDateTime { get; set; }
        /// <summary>
        /// Desc:最早交货日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "EarliestShipDate")]
        public DateTime? EarliestShipDate { get; set; }
        /// <summary>
        /// Desc:最晚交货日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "LatestShipDate")]
        public DateTime? LatestShipDate { get; set; }
        /// <summary>
        /// Desc:最早接受日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "EarliestDeliveryDate")]
        public DateTime? EarliestDeliveryDate { get; set; }
        /// <summary>
        /// Desc:最晚接受日期
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "LatestDeliveryDate")]
        public DateTime? LatestDeliveryDate { get; set; }
        /// <summary>
        /// Desc:商务订单，B2B，将抛除
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "IsBusinessOrder")]
        public bool? IsBusinessOrder { get; set; }
        /// <summary>
        /// Desc:换货订单的上个订单ID
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "OrgOrderid")]
        public string OrgOrderid { get; set; }

        /// <summary>
        /// Desc:Desc:是否已发过询问评价邮件，0表示未发送，1表示已发送，14天内不允许再次发送一次
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "RequestReviewStatus")]
        public int? RequestReviewStatus { get; set; }



        /// <summary>
        /// Desc:最近一次询问评价时间
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "RequestReviewTime")]
        public DateTime? RequestReviewTime { get; set; }

        /// <summary>
        /// Desc:定制版创建时间，看看有无重复
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "CInputDate")]
        public DateTime? CInputDate { get; set; }
        
        /// <summary>
        /// Desc:是否已打印发票
        /// Default:
        /// Nullable: True
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintInvoice")]
        public int? IsPrintInvoice { get; set; }

    }
}
