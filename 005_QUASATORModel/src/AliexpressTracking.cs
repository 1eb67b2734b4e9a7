using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps tracking-number uploads per order to AliExpress_Tracking. Rows are matched to orders by
    /// SellerID and OrderID, and nothing in this mapping prevents an order from having more than
    /// one row. UpdateCount counts upload attempts and is nullable, so it should be treated as 0
    /// when null before being incremented; otherwise null plus 1 stays null. ErrorMessage keeps the
    /// text of the last failure. SendType and TrackingWebsite are only used for one carrier, so
    /// they are usually null for others.
    /// </summary>
    [SugarTable("AliExpress_Tracking")]
    public class AliexpressTracking
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:卖家账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:订单编号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:跟踪号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Desc:发货方式
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingMethod")]
        public string ShippingMethod { get; set; }

        /// <summary>
        /// Desc:发货时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingDate")]
        public DateTime? ShippingDate { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Note")]
        public string Note { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UploadTrackingTime")]
        public DateTime? UploadTrackingTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UploadUser")]
        public string UploadUser { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UploadTime")]
        public DateTime? UploadTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DownloadUser")]
        public string DownloadUser { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DownloadTime")]
        public DateTime? DownloadTime { get; set; }

        /// <summary>
        /// Desc:发货状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingStatus")]
        public string ShippingStatus { get; set; }

        /// <summary>
        /// Desc:货运状态(顺丰使用)
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SendType")]
        public string SendType { get; set; }

        /// <summary>
        /// Desc:物流网站(顺丰使用)
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TrackingWebsite")]
        public string TrackingWebsite { get; set; }

        /// <summary>
        /// Desc:更新类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateType")]
        public string UpdateType { get; set; }

        /// <summary>
        /// Desc:上传次数
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateCount")]
        public int? UpdateCount { get; set; }

        /// <summary>
        /// Desc:错误信息
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

    }
}
