/*
 * Maps the TrackingNumber table to a SqlSugar entity whose rows carry an order's shipping numbers,
 * plus timestamps and users for the steps recorded on it, such as weighing, printing, checking and
 * uploading. Many C# names differ from their columns (OrderId to Order_ID, SpNumber to SP_number),
 * and SqlSugar translates queries through the SugarColumn names. ImportedRecordID is a Guid?, the
 * same type as the TrackingNumberImport key, so a row can be matched to an import by value, though
 * no mapping enforces it. Package_Weight and PackageWeight are separate columns, documented as
 * predicted and weighed values.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("TrackingNumber")]
    public partial class TrackingNumber
    {
           /// <summary>
           /// The constructor sets nothing, so GenerateDate, the only non-nullable DateTime here,
           /// starts at DateTime.MinValue and every property other than ID starts null; set
           /// GenerateDate before inserting or that minimum value is what gets written.
           /// </summary>
           public TrackingNumber(){


           }

        /// <summary>
        /// Identity key generated by the database and left out of INSERT statements by SqlSugar. C#
        /// does not allow a member to share the name of its enclosing type, so no property called
        /// TrackingNumber can be declared here; the tracking number lives in _TrackingNumber,
        /// mapped to the Tracking_number column.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 顺丰运单号
        /// </summary>
        [SugarColumn(ColumnName = "SP_number")]
        public string SpNumber { get; set; }
        /// <summary>
        /// 店铺账号
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        [SugarColumn(ColumnName = "Order_ID")]
        public string OrderId { get; set; }
        /// <summary>
        /// 平台运单号
        /// </summary>
        [SugarColumn(ColumnName = "Tracking_number")]
        public string _TrackingNumber { get; set; }
        /// <summary>
        /// 运输方式
        /// </summary>
        [SugarColumn(ColumnName = "Shipping_method")]
        public string ShippingMethod { get; set; }
        /// <summary>
        /// 发货日期
        /// </summary>
        [SugarColumn(ColumnName = "Shipping_date")]
        public DateTime? ShippingDate { get; set; }
        /// <summary>
        /// 生成日期
        /// </summary>
        [SugarColumn(ColumnName = "Generate_date")]
        public DateTime GenerateDate { get; set; }
        /// <summary>
        /// 国际单同步阿里云俄罗斯
        /// </summary>
        [SugarColumn(ColumnName = "Sync_sign")]
        public string SyncSign { get; set; }
        /// <summary>
        /// PDFIfDown
        /// </summary>
        [SugarColumn(ColumnName = "PDFIfDown")]
        public string PDFIfDown { get; set; }
        /// <summary>
        /// 装寄柜状态
        /// </summary>
        [SugarColumn(ColumnName = "Posting_status")]
        public string PostingStatus { get; set; }
        /// <summary>
        /// 投柜日期
        /// </summary>
        [SugarColumn(ColumnName = "Posting_date")]
        public DateTime? PostingDate { get; set; }
        /// <summary>
        /// 交接国际发货状态
        /// </summary>
        [SugarColumn(ColumnName = "Delivery_satus")]
        public string DeliverySatus { get; set; }
        /// <summary>
        /// 交接国际发货日期
        /// </summary>
        [SugarColumn(ColumnName = "Delivery_date")]
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// 预测重量
        /// </summary>
        [SugarColumn(ColumnName = "package_weight")]
        public decimal? Package_Weight { get; set; }
        /// <summary>
        /// 称重用户
        /// </summary>
        [SugarColumn(ColumnName = "PackageWeighUserID")]
        public string PackageWeighUserID { get; set; }
        /// <summary>
        /// 称重时间
        /// </summary>
        [SugarColumn(ColumnName = "PackageWeighDate")]
        public DateTime? PackageWeighDate { get; set; }
        /// <summary>
        /// 称重
        /// </summary>
        [SugarColumn(ColumnName = "PackageWeight")]
        public decimal? PackageWeight { get; set; }
        /// <summary>
        /// 重量单位kg /g
        /// </summary>
        [SugarColumn(ColumnName = "PackageWeightUnit")]
        public string PackageWeightUnit { get; set; }
        /// <summary>
        /// ImportedRecordID
        /// </summary>
        [SugarColumn(ColumnName = "ImportedRecordID")]
        public Guid? ImportedRecordID { get; set; }
        /// <summary>
        /// UploadTime
        /// </summary>
        [SugarColumn(ColumnName = "UploadTime")]
        public DateTime? UploadTime { get; set; }
        /// <summary>
        /// UploadTranID
        /// </summary>
        [SugarColumn(ColumnName = "UploadTranID")]
        public string UploadTranID { get; set; }
        /// <summary>
        /// UploadError
        /// </summary>
        [SugarColumn(ColumnName = "UploadError")]
        public string UploadError { get; set; }
        /// <summary>
        /// ShippingFee
        /// </summary>
        [SugarColumn(ColumnName = "Shipping_fee")]
        public decimal? ShippingFee { get; set; }
        /// <summary>
        /// ShippingCurrency
        /// </summary>
        [SugarColumn(ColumnName = "Shipping_currency")]
        public string ShippingCurrency { get; set; }
        /// <summary>
        /// IsDelivery
        /// </summary>
        [SugarColumn(ColumnName = "IsDelivery")]
        public string IsDelivery { get; set; }
        /// <summary>
        /// 快递方式
        /// </summary>
        [SugarColumn(ColumnName = "TransportationMode")]
        public string TransportationMode { get; set; }
        /// <summary>
        /// 添加平台编码  未使用
        /// </summary>
        [SugarColumn(ColumnName = "ThirdPartyTxID")]
        public string ThirdPartyTxID { get; set; }
        /// <summary>
        /// PrintUserID
        /// </summary>
        [SugarColumn(ColumnName = "PrintUserID")]
        public string PrintUserID { get; set; }
        /// <summary>
        /// PrintTime
        /// </summary>
        [SugarColumn(ColumnName = "PrintTime")]
        public DateTime? PrintTime { get; set; }
        /// <summary>
        /// TCheckUserID
        /// </summary>
        [SugarColumn(ColumnName = "TCheckUserID")]
        public string TCheckUserID { get; set; }
        /// <summary>
        /// TCheckDateTime
        /// </summary>
        [SugarColumn(ColumnName = "TCheckDateTime")]
        public DateTime? TCheckDateTime { get; set; }
        /// <summary>
        /// send_Company
        /// </summary>
        [SugarColumn(ColumnName = "send_Company")]
        public string SendCompany { get; set; }
        /// <summary>
        /// send_Address
        /// </summary>
        [SugarColumn(ColumnName = "send_Address")]
        public string SendAddress { get; set; }
        /// <summary>
        /// send_Phone
        /// </summary>
        [SugarColumn(ColumnName = "send_Phone")]
        public string SendPhone { get; set; }
        /// <summary>
        /// sendF_Address
        /// </summary>
        [SugarColumn(ColumnName = "sendF_Address")]
        public string SendfAddress { get; set; }
        /// <summary>
        /// send_inspector
        /// </summary>
        [SugarColumn(ColumnName = "send_inspector")]
        public string SendInspector { get; set; }
        /// <summary>
        /// PackageNum
        /// </summary>
        [SugarColumn(ColumnName = "PackageNum")]
        public string PackageNum { get; set; }
        /// <summary>
        /// UploadTranIndex
        /// </summary>
        [SugarColumn(ColumnName = "UploadTranIndex")]
        public int? UploadTranIndex { get; set; }
        /// <summary>
        /// 系统订单号
        /// </summary>
        [SugarColumn(ColumnName = "MFCOrderID")]
        public string MFCOrderID { get; set; }





    }
}
