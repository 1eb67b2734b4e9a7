/*
 * Maps database tables to plain SqlSugar entity classes. The tables cover outbound shipment
 * headers and their line items, shipment boxes and the items packed in each box. They also cover
 * per-SKU replenishment settings, replenishment report rows, plan submissions and weekly planned
 * quantities. None of the classes holds logic: each has an empty constructor and auto-properties.
 * SqlSugar reads the SugarTable and SugarColumn attributes to build its SQL, so the attribute
 * values, not the C# names, decide which table and column each property reaches. Rows refer to
 * each other only through string codes such as PRecordID and PackageNumber. No navigation property
 * or foreign key is declared here, so nothing in these classes checks that a referenced row
 * exists.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
namespace QUASATOR.Model
{
    ///<summary>
    ///FBAStoreOut_BAKDel20210120
    ///</summary>
    [SugarTable("FBAStoreOut_BAKDel20210120")]
    public class FbastoreoutBakdel20210120
    {
        /// <summary>
        /// Shipment header entity. Every column name matches its property name. No property is
        /// marked IsPrimaryKey, so entity-based updates or deletes through SqlSugar need their row
        /// condition supplied by the caller. The constructor sets nothing. A new instance therefore
        /// has InputDate at DateTime.MinValue and PackingStatus at 0, which by that field's comment
        /// reads as packing not started, unless the caller assigns them. IsValid, IsSystemCreate,
        /// IsExportInvoice, IsBillOfLadingAvailable and AllocationShippingFeeType are strings. The
        /// 0 and 1 codes listed for AllocationShippingFeeType must be compared as the text "0" and
        /// "1", not as integers. All money, weight and date fields except InputDate are nullable.
        /// </summary>
        public FbastoreoutBakdel20210120()
        {
        }

        /// <summary>
        /// 出库单号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }

        /// <summary>
        /// 关联货件编码
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentID")]
        public string ShipmentID { get; set; }

        /// <summary>
        /// 发货仓库编码
        /// </summary>
        [SugarColumn(ColumnName = "OutStoreID")]
        public string OutStoreID { get; set; }

        /// <summary>
        /// 目的仓库编码
        /// </summary>
        [SugarColumn(ColumnName = "InStoreID")]
        public string InStoreID { get; set; }

        /// <summary>
        /// 卖家编码
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 发货方式（solelty，partnered）
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMode")]
        public string ShippingMode { get; set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 出库单录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 出库单录入用户编码
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 出库用户（最后）
        /// </summary>
        [SugarColumn(ColumnName = "LastOutStoreUserID")]
        public string LastOutStoreUserID { get; set; }

        /// <summary>
        /// 出库日期（最后）
        /// </summary>
        [SugarColumn(ColumnName = "LastOutStoreDate")]
        public DateTime? LastOutStoreDate { get; set; }

        /// <summary>
        /// 入库用户（最后）
        /// </summary>
        [SugarColumn(ColumnName = "LastInStoreUserID")]
        public string LastInStoreUserID { get; set; }

        /// <summary>
        /// 入库日期（最后）
        /// </summary>
        [SugarColumn(ColumnName = "LastInStoreDate")]
        public DateTime? LastInStoreDate { get; set; }

        /// <summary>
        /// 物流运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// 箱数
        /// </summary>
        [SugarColumn(ColumnName = "BoxCount")]
        public int? BoxCount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        /// <summary>
        /// 货件名称
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentName")]
        public string ShipmentName { get; set; }

        /// <summary>
        /// 标签预备方式
        /// </summary>
        [SugarColumn(ColumnName = "LabelPrepType")]
        public string LabelPrepType { get; set; }

        /// <summary>
        /// 是否需要内部箱
        /// </summary>
        [SugarColumn(ColumnName = "AreCasesRequired")]
        public bool? AreCasesRequired { get; set; }

        /// <summary>
        /// 装运状态
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentStatus")]
        public string ShipmentStatus { get; set; }

        /// <summary>
        /// 入库日期(录入Amazon实际入库日期)
        /// </summary>
        [SugarColumn(ColumnName = "FBAStoreReceivedTime")]
        public DateTime? FBAStoreReceivedTime { get; set; }

        /// <summary>
        /// 邮费分摊方式（=0按箱平均，=1按重量分摊）
        /// </summary>
        [SugarColumn(ColumnName = "AllocationShippingFeeType")]
        public string AllocationShippingFeeType { get; set; }

        /// <summary>
        /// 此货件所有SKU的总重量
        /// </summary>
        [SugarColumn(ColumnName = "BalanceWeight")]
        public decimal? BalanceWeight { get; set; }

        /// <summary>
        /// 税费
        /// </summary>
        [SugarColumn(ColumnName = "TaxFee")]
        public decimal? TaxFee { get; set; }

        /// <summary>
        /// 杂费
        /// </summary>
        [SugarColumn(ColumnName = "IncidentalsFee")]
        public decimal? IncidentalsFee { get; set; }

        /// <summary>
        /// 其他费
        /// </summary>
        [SugarColumn(ColumnName = "OtherFee")]
        public decimal? OtherFee { get; set; }

        /// <summary>
        /// 预计入库日期
        /// </summary>
        [SugarColumn(ColumnName = "FBAStoreReceivedTimeForecast")]
        public DateTime? FBAStoreReceivedTimeForecast { get; set; }

        /// <summary>
        /// 送货公司名称
        /// </summary>
        [SugarColumn(ColumnName = "CarrierName")]
        public string CarrierName { get; set; }

        /// <summary>
        /// 本次运输的体积
        /// </summary>
        [SugarColumn(ColumnName = "SettlementVolume")]
        public decimal? SettlementVolume { get; set; }

        /// <summary>
        /// 出纳确认收款用户
        /// </summary>
        [SugarColumn(ColumnName = "CheckAccountUserID")]
        public string CheckAccountUserID { get; set; }

        /// <summary>
        /// 出纳确认时间
        /// </summary>
        [SugarColumn(ColumnName = "CheckAccountDate")]
        public DateTime? CheckAccountDate { get; set; }

        /// <summary>
        /// Amazon账单号
        /// </summary>
        [SugarColumn(ColumnName = "InvoiceNum")]
        public string InvoiceNum { get; set; }

        /// <summary>
        /// 是否机器人创建
        /// </summary>
        [SugarColumn(ColumnName = "IsSystemCreate")]
        public string IsSystemCreate { get; set; }

        /// <summary>
        /// AddressID
        /// </summary>
        [SugarColumn(ColumnName = "AddressID")]
        public int? AddressID { get; set; }

        /// <summary>
        /// 装箱状态(0-未开始装箱，1-装箱中，2-已完成装箱)
        /// </summary>
        [SugarColumn(ColumnName = "PackingStatus")]
        public int PackingStatus { get; set; }

        /// <summary>
        /// 运输详细资料
        /// </summary>
        [SugarColumn(ColumnName = "TransportDetailInput")]
        public string TransportDetailInput { get; set; }

        /// <summary>
        /// IsPartnered
        /// </summary>
        [SugarColumn(ColumnName = "IsPartnered")]
        public int? IsPartnered { get; set; }

        /// <summary>
        /// 货件类型
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentType")]
        public string ShipmentType { get; set; }

        /// <summary>
        /// 送货状态
        /// </summary>
        [SugarColumn(ColumnName = "FeedStatus")]
        public int? FeedStatus { get; set; }

        /// <summary>
        /// 接口返回的FeedSubmissionId
        /// </summary>
        [SugarColumn(ColumnName = "FeedSubmissionId")]
        public string FeedSubmissionId { get; set; }

        /// <summary>
        /// 送货说明
        /// </summary>
        [SugarColumn(ColumnName = "FeddRemark")]
        public string FeddRemark { get; set; }

        /// <summary>
        /// PrePlanID
        /// </summary>
        [SugarColumn(ColumnName = "PrePlanID")]
        public string PrePlanID { get; set; }

        /// <summary>
        /// PURRECEIVE:Amazon采购仓入库
        /// </summary>
        [SugarColumn(ColumnName = "SCheckUserID")]
        public string SCheckUserID { get; set; }

        /// <summary>
        /// PURRECEIVE:Amazon采购仓入库
        /// </summary>
        [SugarColumn(ColumnName = "SCheckDate")]
        public DateTime? SCheckDate { get; set; }

        /// <summary>
        /// 打印外箱标签的用户
        /// </summary>
        [SugarColumn(ColumnName = "PrintCartonUserID")]
        public string PrintCartonUserID { get; set; }

        /// <summary>
        /// 打印外箱标签的时间
        /// </summary>
        [SugarColumn(ColumnName = "PrintCartonDate")]
        public DateTime? PrintCartonDate { get; set; }

        /// <summary>
        /// 打印Amazon标签的用户
        /// </summary>
        [SugarColumn(ColumnName = "PrintLabelUserID")]
        public string PrintLabelUserID { get; set; }

        /// <summary>
        /// 打印Amazon标签的时间
        /// </summary>
        [SugarColumn(ColumnName = "PrintLabelDate")]
        public DateTime? PrintLabelDate { get; set; }

        /// <summary>
        /// 紧急单
        /// </summary>
        [SugarColumn(ColumnName = "UrgencyOrder")]
        public int? UrgencyOrder { get; set; }

        /// <summary>
        /// 运单备注
        /// </summary>
        [SugarColumn(ColumnName = "ReferenceID")]
        public string ReferenceID { get; set; }

        /// <summary>
        /// 计划 box 的类型（amazon_warehouse、seller_warehouse）
        /// </summary>
        [SugarColumn(ColumnName = "IntendedBoxSource")]
        public string IntendedBoxSource { get; set; }

        /// <summary>
        /// 装箱类型（by_case、by_unit）
        /// </summary>
        [SugarColumn(ColumnName = "PackingType")]
        public string PackingType { get; set; }

        /// <summary>
        /// 承运人名称
        /// </summary>
        [SugarColumn(ColumnName = "PublishCarrierName")]
        public string PublishCarrierName { get; set; }

        /// <summary>
        /// 装箱时间
        /// </summary>
        [SugarColumn(ColumnName = "PackingTime")]
        public DateTime? PackingTime { get; set; }

        /// <summary>
        /// 是否已导出发票
        /// </summary>
        [SugarColumn(ColumnName = "IsExportInvoice")]
        public string IsExportInvoice { get; set; }

        /// <summary>
        /// SellerFreightClass
        /// </summary>
        [SugarColumn(ColumnName = "SellerFreightClass")]
        public string SellerFreightClass { get; set; }

        /// <summary>
        /// FreightReadyDate
        /// </summary>
        [SugarColumn(ColumnName = "FreightReadyDate")]
        public DateTime? FreightReadyDate { get; set; }

        /// <summary>
        /// SellerDeclaredValue
        /// </summary>
        [SugarColumn(ColumnName = "SellerDeclaredValue")]
        public decimal? SellerDeclaredValue { get; set; }

        /// <summary>
        /// ContactID
        /// </summary>
        [SugarColumn(ColumnName = "ContactID")]
        public string ContactID { get; set; }

        /// <summary>
        /// 送货单号
        /// </summary>
        [SugarColumn(ColumnName = "ProNumber")]
        public string ProNumber { get; set; }

        /// <summary>
        /// PartneredEstimate
        /// </summary>
        [SugarColumn(ColumnName = "PartneredEstimate")]
        public decimal? PartneredEstimate { get; set; }

        /// <summary>
        /// CurrencyCode
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// PreviewPickupDate
        /// </summary>
        [SugarColumn(ColumnName = "PreviewPickupDate")]
        public DateTime? PreviewPickupDate { get; set; }

        /// <summary>
        /// PreviewDeliveryDate
        /// </summary>
        [SugarColumn(ColumnName = "PreviewDeliveryDate")]
        public DateTime? PreviewDeliveryDate { get; set; }

        /// <summary>
        /// ConfirmDeadline
        /// </summary>
        [SugarColumn(ColumnName = "ConfirmDeadline")]
        public DateTime? ConfirmDeadline { get; set; }

        /// <summary>
        /// VoidDeadline
        /// </summary>
        [SugarColumn(ColumnName = "VoidDeadline")]
        public DateTime? VoidDeadline { get; set; }

        /// <summary>
        /// PreviewFreightClass
        /// </summary>
        [SugarColumn(ColumnName = "PreviewFreightClass")]
        public string PreviewFreightClass { get; set; }

        /// <summary>
        /// 是否可打印承运商提货凭证 BOL
        /// </summary>
        [SugarColumn(ColumnName = "IsBillOfLadingAvailable")]
        public string IsBillOfLadingAvailable { get; set; }

        /// <summary>
        /// 货件的状态
        /// </summary>
        [SugarColumn(ColumnName = "TransportStatus")]
        public string TransportStatus { get; set; }
    }

    ///<summary>
    ///FBAStoreOutDetail
    ///</summary>
    [SugarTable("FBAStoreOutDetail")]
    public class FBAStoreOutDetail
    {
        /// <summary>
        /// Line-item entity for an outbound order; PRecordID carries the number of the order the
        /// line belongs to. RecordID is the primary key, so SqlSugar locates and updates a row by
        /// it, and it must be unique per row. AutoGrowID is an identity column filled in by the
        /// database, but it is not the key. Most quantities are nullable ints. C# lifted arithmetic
        /// turns any sum with a missing value into null, for example Qty null plus OutQty 5 gives
        /// null, so use GetValueOrDefault when totalling. QuantityInCase is a plain int that starts
        /// at 0. The FirstTranPrice and OutOriginalQty columns each have their own time and user
        /// columns, which the caller must set alongside them.
        /// </summary>
        public FBAStoreOutDetail()
        {
        }

        /// <summary>
        /// 出库单号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        /// <summary>
        /// 关联出库单编码
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// FNSKU编码
        /// </summary>
        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }

        /// <summary>
        /// ASIN编码
        /// </summary>
        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// 计划出库数量
        /// </summary>
        [SugarColumn(ColumnName = "OriginalQty")]
        public int? OriginalQty { get; set; }

        /// <summary>
        /// 最近一次出口价
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }

        /// <summary>
        /// 实际入库数量
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        /// <summary>
        /// 实际出库数量
        /// </summary>
        [SugarColumn(ColumnName = "ReceivedQty")]
        public int? ReceivedQty { get; set; }

        /// <summary>
        /// 出库数量
        /// </summary>
        [SugarColumn(ColumnName = "OutQty")]
        public int? OutQty { get; set; }

        /// <summary>
        /// 最近一次修改时间
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        /// 出库头程出口单价
        /// </summary>
        [SugarColumn(ColumnName = "FirstTranPrice")]
        public decimal? FirstTranPrice { get; set; }

        /// <summary>
        /// 出库头程出口单价时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateFirstTranPriceTime")]
        public DateTime? UpdateFirstTranPriceTime { get; set; }

        /// <summary>
        /// 出库头程出口单价用户
        /// </summary>
        [SugarColumn(ColumnName = "UpdateFirstTranPriceUserID")]
        public string UpdateFirstTranPriceUserID { get; set; }

        /// <summary>
        /// 出库头程出口单价使用数量
        /// </summary>
        [SugarColumn(ColumnName = "FirstTranUsedQty")]
        public int? FirstTranUsedQty { get; set; }

        /// <summary>
        /// 自增列
        /// </summary>
        [SugarColumn(ColumnName = "AutoGrowID", IsIdentity = true)]
        public int AutoGrowID { get; set; }

        /// <summary>
        /// 原始出库数量
        /// </summary>
        [SugarColumn(ColumnName = "OutOriginalQty")]
        public int? OutOriginalQty { get; set; }

        /// <summary>
        /// OutOriginalQty最近一次修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateOQTime")]
        public DateTime? UpdateOQTime { get; set; }

        /// <summary>
        /// OutOriginalQty修改人
        /// </summary>
        [SugarColumn(ColumnName = "UpdateOQUserID")]
        public string UpdateOQUserID { get; set; }

        /// <summary>
        /// 包装箱大小（每箱装多少个）
        /// </summary>
        [SugarColumn(ColumnName = "QuantityInCase")]
        public int QuantityInCase { get; set; }

        /// <summary>
        /// 实出计划原始出库数量
        /// </summary>
        [SugarColumn(ColumnName = "ActualOutOrgQty")]
        public int? ActualOutOrgQty { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        [SugarColumn(ColumnName = "Remarks")]
        public string Remarks { get; set; }

        /// <summary>
        /// ExpDate
        /// </summary>
        [SugarColumn(ColumnName = "ExpDate")]
        public DateTime? ExpDate { get; set; }
    }


    ///<summary>
    ///FBAStoreOutPackage
    ///</summary>
    [SugarTable("FBAStoreOutPackage")]
    public class FBAStoreOutPackage
    {
        /// <summary>
        /// Box entity for an outbound order. A box is addressed by PRecordID together with
        /// PackageNumber, the same pair that FBAStoreOutPackageDetail rows carry. ID is a
        /// database-generated identity, but it is not marked as primary key, so entity-based
        /// updates need an explicit condition. Every dimension and weight is a nullable decimal.
        /// Computing a volume as length times width times height gives null if any side is missing,
        /// for example 40 times 30 times null is null. The Cu fields hold custom sizes in
        /// centimetres and weight in kilograms by their comments. The plain PackageLength,
        /// PackageWidth, PackageHeight and Weight fields state no unit.
        /// </summary>
        public FBAStoreOutPackage()
        {
        }
        /// <summary>
        /// 自增ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 关联出库单编码
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// 箱子编码
        /// </summary>
        [SugarColumn(ColumnName = "PackageNumber")]
        public string PackageNumber { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        [SugarColumn(ColumnName = "Weight")]
        public decimal? Weight { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        [SugarColumn(ColumnName = "PackageLength")]
        public decimal? PackageLength { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        [SugarColumn(ColumnName = "PackageWidth")]
        public decimal? PackageWidth { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        [SugarColumn(ColumnName = "PackageHeight")]
        public decimal? PackageHeight { get; set; }

        /// <summary>
        /// InputDate
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// InputUserID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 自定义体积长（cm）
        /// </summary>
        [SugarColumn(ColumnName = "CuPackageLength")]
        public decimal? CuPackageLength { get; set; }

        /// <summary>
        /// 自定义体积宽（cm）
        /// </summary>
        [SugarColumn(ColumnName = "CuPackageWidth")]
        public decimal? CuPackageWidth { get; set; }

        /// <summary>
        /// 自定义体积高（cm）
        /// </summary>
        [SugarColumn(ColumnName = "CuPackageHeight")]
        public decimal? CuPackageHeight { get; set; }

        /// <summary>
        /// 自定义体积重（kg）
        /// </summary>
        [SugarColumn(ColumnName = "CuWeight")]
        public decimal? CuWeight { get; set; }

        /// <summary>
        /// 箱子状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }
    }

    ///<summary>
    ///FBAStoreOutPackageDetail
    ///</summary>
    [SugarTable("FBAStoreOutPackageDetail")]
    public class FBAStoreOutPackageDetail
    {
        /// <summary>
        /// Entity for the contents of one box. Each row ties an item, by FNSKU and SKU, to a box
        /// through the PRecordID and PackageNumber pair, and records how many units went in. ID is
        /// both primary key and identity, so the database assigns it on insert and updates locate
        /// rows by it. QuantityInCase is nullable here but a plain int on FBAStoreOutDetail.
        /// Copying from the line item into this class converts implicitly. Copying back needs a
        /// null check, because reading Value on a null int? throws InvalidOperationException. Qty
        /// and Status are nullable too, so an unset count stays null rather than 0.
        /// </summary>
        public FBAStoreOutPackageDetail()
        {
        }

        /// <summary>
        /// 自增ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 关联出库单编码
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// 箱子编码
        /// </summary>
        [SugarColumn(ColumnName = "PackageNumber")]
        public string PackageNumber { get; set; }

        /// <summary>
        /// FNSKU编码
        /// </summary>
        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        /// <summary>
        /// 每箱多少个
        /// </summary>
        [SugarColumn(ColumnName = "QuantityInCase")]
        public int? QuantityInCase { get; set; }

        /// <summary>
        /// InputDate
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// InputUserID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 箱子状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
    }

    ///<summary>
    ///FBASuperReimbursementSKUInfo
    ///</summary>
    [SugarTable("FBASuperReimbursementSKUInfo")]
    public class FBASuperReimbursementSKUInfo
    {
        /// <summary>
        /// Per-seller, per-SKU replenishment settings entity. ID is a database identity but not
        /// marked as primary key. All six period fields and PurchaseWeekNumber are non-nullable
        /// ints, so a new instance holds 0 in each. Inserting without assigning them stores 0
        /// rather than leaving the columns empty, and a 0 cannot be told apart from a real zero
        /// afterwards. Their units are not stated in the code. ShippingMethod starts null because
        /// the constructor assigns nothing. ProductImportance is free text; the A, B and C values
        /// in its comment are not enforced here. InputDate is non-nullable and starts at
        /// DateTime.MinValue.
        /// </summary>
        public FBASuperReimbursementSKUInfo()
        {

        }

        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 卖家SKU
        /// </summary>
        [SugarColumn(ColumnName = "SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>
        /// 产品重要性：A、B、C
        /// </summary>
        [SugarColumn(ColumnName = "ProductImportance")]
        public string ProductImportance { get; set; }

        /// <summary>
        /// 运输方式，默认明细运输方式SeaPlan
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMethod")]
        public string ShippingMethod { get; set; }

        /// <summary>
        /// 运输周期
        /// </summary>
        [SugarColumn(ColumnName = "TransportPeriod")]
        public int TransportPeriod { get; set; }

        /// <summary>
        /// 库内周期
        /// </summary>
        [SugarColumn(ColumnName = "WarehousePeriod")]
        public int WarehousePeriod { get; set; }

        /// <summary>
        /// 采购周期
        /// </summary>
        [SugarColumn(ColumnName = "PurchasePeriod")]
        public int PurchasePeriod { get; set; }

        /// <summary>
        /// 安全库存周期
        /// </summary>
        [SugarColumn(ColumnName = "SafetyStockPeriod")]
        public int SafetyStockPeriod { get; set; }

        /// <summary>
        /// 交货预留周期
        /// </summary>
        [SugarColumn(ColumnName = "DeliveryPrePeriod")]
        public int DeliveryPrePeriod { get; set; }

        /// <summary>
        /// 采购预留周期
        /// </summary>
        [SugarColumn(ColumnName = "PurchasePrePeriod")]
        public int PurchasePrePeriod { get; set; }

        /// <summary>
        /// 采购周数
        /// </summary>
        [SugarColumn(ColumnName = "PurchaseWeekNumber")]
        public int PurchaseWeekNumber { get; set; }

        /// <summary>
        /// InputUserID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// InputDate
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }
    }

    ///<summary>
    ///FBASuperReplenishment_Report
    ///</summary>
    [SugarTable("FBASuperReplenishment_Report")]
    public class FbasuperreplenishmentReport
    {
        /// <summary>
        /// Replenishment report row entity, one per seller and MerchantSKU, with TaskID linking
        /// rows to a run. ID is the identity primary key. Several property names differ from their
        /// columns only in case or underscores, for example Soldqty7days maps to SoldQty_7Days and
        /// AvgSoldQty to avgSoldQty. LINQ queries use the property names and raw SQL must use the
        /// column names; renaming a property is harmless, but editing ColumnName breaks the
        /// mapping. SellableDays is an int while SellableWeeks and the averages are decimals.
        /// Casting a day count of 12.6 with (int) truncates it to 12. IsSave is a nullable bool, so
        /// null, false and true are three distinct states.
        /// </summary>
        public FbasuperreplenishmentReport()
        {

        }
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// TaskID
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public int? TaskID { get; set; }

        /// <summary>
        /// 卖家编码
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 卖家SKU
        /// </summary>
        [SugarColumn(ColumnName = "MerchantSKU")]
        public string MerchantSKU { get; set; }

        /// <summary>
        /// 待处理订单
        /// </summary>
        [SugarColumn(ColumnName = "PendingOrders")]
        public int? PendingOrders { get; set; }

        /// <summary>
        /// 已发货
        /// </summary>
        [SugarColumn(ColumnName = "InboundShipped")]
        public int? InboundShipped { get; set; }

        /// <summary>
        /// 可用商品
        /// </summary>
        [SugarColumn(ColumnName = "Fulfillable")]
        public int? Fulfillable { get; set; }

        /// <summary>
        /// 保留商品
        /// </summary>
        [SugarColumn(ColumnName = "Reserved")]
        public int? Reserved { get; set; }

        /// <summary>
        /// 预处理商品
        /// </summary>
        [SugarColumn(ColumnName = "Receiving")]
        public int? Receiving { get; set; }

        /// <summary>
        /// FBA库存
        /// </summary>
        [SugarColumn(ColumnName = "FBAStoreQty")]
        public int? FBAStoreQty { get; set; }

        /// <summary>
        /// 昨天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_yesterday")]
        public int? SoldqtyYesterday { get; set; }

        /// <summary>
        /// 近3天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_3Days")]
        public int? Soldqty3days { get; set; }

        /// <summary>
        /// 近7天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_7Days")]
        public int? Soldqty7days { get; set; }

        /// <summary>
        /// 近14天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_14Days")]
        public int? Soldqty14days { get; set; }

        /// <summary>
        /// 近30天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_30Days")]
        public int? Soldqty30days { get; set; }

        /// <summary>
        /// 近60天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_60Days")]
        public int? Soldqty60days { get; set; }

        /// <summary>
        /// 近90天销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_90Days")]
        public int? Soldqty90days { get; set; }

        /// <summary>
        /// 日均销售件数
        /// </summary>
        [SugarColumn(ColumnName = "avgSoldQty")]
        public decimal? AvgSoldQty { get; set; }

        /// <summary>
        /// 上周销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_LastWeek")]
        public int? SoldqtyLastweek { get; set; }

        /// <summary>
        /// 上上周销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_TwoWeekAgo")]
        public int? SoldqtyTwoweekago { get; set; }

        /// <summary>
        /// 上上上周销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_ThreeWeekAgo")]
        public int? SoldqtyThreeweekago { get; set; }

        /// <summary>
        /// 第四周前销售件数
        /// </summary>
        [SugarColumn(ColumnName = "SoldQty_FourWeekAgo")]
        public int? SoldqtyFourweekago { get; set; }

        /// <summary>
        /// 每周平均销售件数
        /// </summary>
        [SugarColumn(ColumnName = "avgSoldQtyWeek")]
        public decimal? AvgSoldQtyWeek { get; set; }

        /// <summary>
        /// 预计可售天数
        /// </summary>
        [SugarColumn(ColumnName = "SellableDays")]
        public int? SellableDays { get; set; }

        /// <summary>
        /// 计划预估到货天数
        /// </summary>
        [SugarColumn(ColumnName = "PurArrivedDays")]
        public int? PurArrivedDays { get; set; }

        /// <summary>
        /// 计划天数
        /// </summary>
        [SugarColumn(ColumnName = "PlanDays")]
        public int? PlanDays { get; set; }

        /// <summary>
        /// 是否补货
        /// </summary>
        [SugarColumn(ColumnName = "IsReplenishment")]
        public int? IsReplenishment { get; set; }

        /// <summary>
        /// 补货数量
        /// </summary>
        [SugarColumn(ColumnName = "Replenishment")]
        public int? Replenishment { get; set; }

        /// <summary>
        /// 仓库编码
        /// </summary>
        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }

        /// <summary>
        /// 智利FBA库存
        /// </summary>
        [SugarColumn(ColumnName = "StoreQty")]
        public int? StoreQty { get; set; }

        /// <summary>
        /// 智利FBA转运在途数量
        /// </summary>
        [SugarColumn(ColumnName = "PurOnroad")]
        public int? PurOnroad { get; set; }

        /// <summary>
        /// 采购入库数量
        /// </summary>
        [SugarColumn(ColumnName = "PurQty")]
        public int? PurQty { get; set; }

        /// <summary>
        /// 待供中
        /// </summary>
        [SugarColumn(ColumnName = "Working")]
        public int? Working { get; set; }

        /// <summary>
        /// 建议采购下单日期
        /// </summary>
        [SugarColumn(ColumnName = "AdvisePurDate")]
        public DateTime? AdvisePurDate { get; set; }

        /// <summary>
        /// 是否已保存
        /// </summary>
        [SugarColumn(ColumnName = "IsSave")]
        public bool? IsSave { get; set; }

        /// <summary>
        /// 预计可售周数
        /// </summary>
        [SugarColumn(ColumnName = "SellableWeeks")]
        public decimal? SellableWeeks { get; set; }

        /// <summary>
        /// submitUser
        /// </summary>
        [SugarColumn(ColumnName = "submitUser")]
        public string SubmitUser { get; set; }

        /// <summary>
        /// submitTime
        /// </summary>
        [SugarColumn(ColumnName = "submitTime")]
        public DateTime? SubmitTime { get; set; }

        /// <summary>
        /// 本土FBA在途数量
        /// </summary>
        [SugarColumn(ColumnName = "FBAOnRoadQty")]
        public int? FBAOnRoadQty { get; set; }
    }

    ///<summary>
    ///FBASuperReplenishPlanCenter
    ///</summary>
    [SugarTable("FBASuperReplenishPlanCenter")]
    public class FBASuperReplenishPlanCenter
    {
        /// <summary>
        /// Plan submission entity recording who submitted a seller's plan, when, and whether it was
        /// checked. ID is a database identity but not marked as primary key. IsCheck starts false
        /// and CheckTime is a non-nullable DateTime, so an unchecked row still carries a CheckTime,
        /// DateTime.MinValue unless assigned. Read IsCheck, not CheckTime or CheckUser, to learn
        /// whether a plan was checked. InputTime likewise defaults to DateTime.MinValue. TaskID is
        /// a plain int here but an int? on FbasuperreplenishmentReport, so copying a report's
        /// TaskID into this class needs a null check.
        /// </summary>
        public FBASuperReplenishPlanCenter()
        {

        }

        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// InputUser
        /// </summary>
        [SugarColumn(ColumnName = "InputUser")]
        public string InputUser { get; set; }

        /// <summary>
        /// 提交时间
        /// </summary>
        [SugarColumn(ColumnName = "InputTime")]
        public DateTime InputTime { get; set; }

        /// <summary>
        /// 是否审核
        /// </summary>
        [SugarColumn(ColumnName = "IsCheck")]
        public bool IsCheck { get; set; }

        /// <summary>
        /// CheckUser
        /// </summary>
        [SugarColumn(ColumnName = "CheckUser")]
        public string CheckUser { get; set; }

        /// <summary>
        /// CheckTime
        /// </summary>
        [SugarColumn(ColumnName = "CheckTime")]
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// TaskID
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public int TaskID { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
    }

    ///<summary>
    ///FBASuperReplenishQtyWeek
    ///</summary>
    [SugarTable("FBASuperReplenishQtyWeek")]
    public class FBASuperReplenishQtyWeek
    {
           /// <summary>
           /// Weekly planning row entity per seller, MerchantSKU, Year and Week. It holds forecast,
           /// stock, required, in-transit and shipping quantities. ID is the identity primary key.
           /// Year and Week are nullable, so rows can exist without a week, and any query filtering
           /// by week skips them. TaskID, Type and RM are non-nullable ints that default to 0 on a
           /// new instance. Every quantity is a nullable int. ForecastQty 100 plus a null
           /// FBAStoreQty yields null under C# lifted arithmetic, so defaulting nulls to 0 is
           /// needed before computing totals. ShipType is free text with no values fixed here.
           /// </summary>
           public FBASuperReplenishQtyWeek(){


           }
            /// <summary>
            /// ID
            /// </summary>
            [SugarColumn(ColumnName = "ID",IsPrimaryKey = true, IsIdentity = true)]
            public int ID { get; set; }

            /// <summary>
            /// SellerID
            /// </summary>
            [SugarColumn(ColumnName = "SellerID")]
            public string SellerID { get; set; }

            /// <summary>
            /// MerchantSKU
            /// </summary>
            [SugarColumn(ColumnName = "MerchantSKU")]
            public string MerchantSKU { get; set; }

            /// <summary>
            /// Year
            /// </summary>
            [SugarColumn(ColumnName = "Year")]
            public int? Year { get; set; }

            /// <summary>
            /// Week
            /// </summary>
            [SugarColumn(ColumnName = "Week")]
            public int? Week { get; set; }

            /// <summary>
            /// ForecastQty
            /// </summary>
            [SugarColumn(ColumnName = "ForecastQty")]
            public int? ForecastQty { get; set; }

            /// <summary>
            /// FBAStoreQty
            /// </summary>
            [SugarColumn(ColumnName = "FBAStoreQty")]
            public int? FBAStoreQty { get; set; }

            /// <summary>
            /// ReqQty
            /// </summary>
            [SugarColumn(ColumnName = "ReqQty")]
            public int? ReqQty { get; set; }

            /// <summary>
            /// FBAOnRoadQty
            /// </summary>
            [SugarColumn(ColumnName = "FBAOnRoadQty")]
            public int? FBAOnRoadQty { get; set; }

            /// <summary>
            /// ShipQty
            /// </summary>
            [SugarColumn(ColumnName = "ShipQty")]
            public int? ShipQty { get; set; }

            /// <summary>
            /// TaskID
            /// </summary>
            [SugarColumn(ColumnName = "TaskID")]
            public int TaskID { get; set; }

            /// <summary>
            /// Type
            /// </summary>
            [SugarColumn(ColumnName = "Type")]
            public int Type { get; set; }

            /// <summary>
            /// RM
            /// </summary>
            [SugarColumn(ColumnName = "RM")]
            public int RM { get; set; }

            /// <summary>
            /// UpdateUser
            /// </summary>
            [SugarColumn(ColumnName = "UpdateUser")]
            public string UpdateUser { get; set; }

            /// <summary>
            /// UpdateTime
            /// </summary>
            [SugarColumn(ColumnName = "UpdateTime")]
            public DateTime? UpdateTime { get; set; }

            /// <summary>
            /// 发货方式
            /// </summary>
            [SugarColumn(ColumnName = "ShipType")]
            public string ShipType { get; set; }

            /// <summary>
            /// FBA在途数量
            /// </summary>
            [SugarColumn(ColumnName = "FBAOnRoadQtyWorking")]
            public int? FBAOnRoadQtyWorking { get; set; }

            /// <summary>
            /// FBA开始计划周的库存
            /// </summary>
            [SugarColumn(ColumnName = "FBAStoreQtyStart")]
            public int? FBAStoreQtyStart { get; set; }

            /// <summary>
            /// ShipQtyPlan
            /// </summary>
            [SugarColumn(ColumnName = "ShipQtyPlan")]
            public int? ShipQtyPlan { get; set; }

    }
}
