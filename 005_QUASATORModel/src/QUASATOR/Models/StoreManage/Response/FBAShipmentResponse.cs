using System;

namespace QUASATOR.Models.StoreManage.Response
{
    /// <summary>
    /// The status fields below are ints holding 0 or 1. FBAShipmentStatus is also an int, although
    /// the states listed are names, so mapping between the two happens elsewhere.
    /// </summary>
    public class FBAShipmentResponse
    {
        /// <summary>
        /// The DateTime fields are not nullable. Unset dates such as InStoreDate read as
        /// DateTime.MinValue, so test for that instead of null.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// createInboundShipmentPlanResult :FBAPlandtl.shipmentID 
        /// </summary>
        public string ShipmentID { get; set; }
        /// <summary>
        /// 发货物流单名称
        /// </summary>
        public string ShipmentName { get; set; }
        /// <summary>
        /// 执行物流单计划时对getInboundGuidance的响应中提供的唯一ID值。 
        /// </summary>
        public string PrePlanID { get; set; }
        /// <summary>
        /// A ShipmentID is scoped together with SellerID; look shipments up with both.
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 该物流单SKU数量
        /// </summary>
        public int SKUCount { get; set; }
        /// <summary>
        /// 该物流单总数量
        /// </summary>
        public int TotleCount { get; set; }
        /// <summary>
        /// 该物流单FBA入库SKU数量
        /// </summary>
        public int FBAInStoreCount { get; set; }
        /// <summary>
        /// 是返回自定义物流单编号，方便于物流商识别追踪单，并且印在PDF物流标签上
        /// </summary>
        public string ReferenceID { get; set; }
        /// <summary>
        /// 物流单的物流追踪单号
        /// </summary>
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 表示物流单的物流供应商ID。这是Ameri-can物流公司的4个字母的标准SCAC。 
        /// </summary>
        public string Carrier { get; set; }
        /// <summary>
        /// 表示配送方式
        /// </summary>
        public string ShippingMode { get; set; }
        /// <summary>
        /// 头程运费
        /// </summary>
        public decimal Freight { get; set; }
        /// <summary>
        /// 物流单是否出库状态.0未出库1已出库
        /// </summary>
        public int OutStoreStatus { get; set; }
        /// <summary>
        /// 产品标签打印状态.0否1是
        /// </summary>
        public int ProductLabelPrintStatus { get; set; }
        /// <summary>
        /// 物箱标签打印状态.0否1是
        /// </summary>
        public int PackageLabelPrintStatus { get; set; }
        /// <summary>
        /// 物流单出库日期，默认取系统时间，如需修改，只可以修改到前一个月
        /// </summary>
        public DateTime OutStoreDate { get; set; }
        /// <summary>
        /// 预计入库时间
        /// </summary>
        public DateTime PreInStoreDate { get; set; }
        /// <summary>
        /// 物流单仓库入库操作时间，可用于统计达成率
        /// </summary>
        public DateTime InStoreDate { get; set; }
        /// <summary>
        /// FBA物流单的状态（XSHIPPING/WORKING/SHIPPED/IN_TRANSIT/DELIVERED/CHECKED_IN SPECIAL）   
        /// </summary>
        public int FBAShipmentStatus { get; set; }
        /// <summary>
        /// 物流单最后更新时间
        /// </summary>
        public DateTime LastUpdateTime { get; set; }
        /// <summary>
        /// 与亚马逊同步时间
        /// </summary>
        public DateTime SynchronousDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUser { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

    }
}
