/*
 * Entity for K3FBSDRDRecord with a database-generated Id. Every other column is nullable, so a row
 * can be inserted with only some fields set, and readers must handle null Quantity, Status and
 * dates.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// k3SYNC系统与K3系统数据集成表：K3_FBA退货登记
    /// </summary>
    [SugarTable("K3FBSDRDRecord")]
    public class K3FBSDRDRecord
    {

        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// Plain nullable int with no navigation mapping, so finding the matching receipt takes an
        /// explicit query.
        /// </summary>
        [SugarColumn(ColumnName = "FBAInventoryReceiptsID")]
        public int? FBAInventoryReceiptsID { get; set; }
   
        [SugarColumn(ColumnName = "ReceivedDate")]
        public DateTime? ReceivedDate { get; set; }

        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }

        [SugarColumn(ColumnName = "ShipmentId")]
        public string ShipmentId { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        [SugarColumn(ColumnName = "FBId")]
        public string FBId { get; set; }

        /// <summary>
        /// Stored as a single string column. FBId and FBCodes also appear on K3FeePaymentBill with
        /// the same names and types.
        /// </summary>
        [SugarColumn(ColumnName = "FBCodes")]
        public string FBCodes { get; set; }

        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        [SugarColumn(ColumnName = "Notes")]
        public string Notes { get; set; }
    }
}
