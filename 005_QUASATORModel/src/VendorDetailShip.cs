using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("VendorDetailShip")]
    public partial class VendorDetailShip
    {
        /// <summary>
        /// String key that is not an identity, so the caller must supply a unique value. A delivery
        /// line is cancelled by setting Status to Del rather than by deleting the row.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 采购记录ID
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }
        /// <summary>
        /// 运单ID
        /// </summary>
        [SugarColumn(ColumnName = "PONumber")]
        public string PONumber { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 送达数量
        /// </summary>
        [SugarColumn(ColumnName = "ArriveAmount")]
        public int? ArriveAmount { get; set; }
        /// <summary>
        /// 送达操作用户
        /// </summary>
        [SugarColumn(ColumnName = "ArriveUserID")]
        public string ArriveUserID { get; set; }
        /// <summary>
        /// 送达登记日期
        /// </summary>
        [SugarColumn(ColumnName = "ArriveDate")]
        public DateTime? ArriveDate { get; set; }
        /// <summary>
        /// 更新用户
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 更新日期
        /// </summary>
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// New 新单 / Del 取消
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        [SugarColumn(ColumnName = "VendorID")]
        public string VendorID { get; set; }
        /// <summary>
        /// 应到量
        /// </summary>
        [SugarColumn(ColumnName = "DefAmount")]
        public int? DefAmount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 修改备注
        /// </summary>
        [SugarColumn(ColumnName = "ModifyRemark")]
        public string ModifyRemark { get; set; }
    }
}
