/*
 * Maps a row of K3FeePaymentBillTask: a seller and order date with Status, ErrorMsg and TaskType,
 * keyed by a long identity ID.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3FeePaymentBillTask")]
    public class K3FeePaymentBillTask
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// OrderDate, CreateTime and UpdateTime are non-nullable, so an unassigned one holds
        /// DateTime.MinValue. Only TaskType may be null.
        /// </summary>
        [SugarColumn(ColumnName = "OrderDate")]
        public DateTime OrderDate { get; set; }
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }
        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }
        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime CreateTime { get; set; }
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime UpdateTime { get; set; }
        [SugarColumn(ColumnName = "TaskType")]
        public int? TaskType { get; set; }
    }
}
