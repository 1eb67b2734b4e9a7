/*
 * Maps a row of K3SALCustMatMapping with an int identity ID. Each row holds a string RecordID, a
 * seller, an order number and id, Status and ErrorMsg, plus timestamps and soft-delete fields.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3SALCustMatMapping")]
    public class K3SALCustMatMapping
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderNumber")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Non-nullable long, so a row written before an order id is known carries 0.
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")]
        public long OrderID { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "DelTime")]
        public DateTime? DelTime { get; set; }

        [SugarColumn(ColumnName = "DelUser")]
        public string DelUser { get; set; }

        /// <summary>
        /// A null IsDel matches neither IsDel == true nor IsDel == false in a database comparison.
        /// </summary>
        [SugarColumn(ColumnName = "IsDel")]
        public bool? IsDel { get; set; }

    }
}
