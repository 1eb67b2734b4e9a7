/*
 * Maps a row of K3FBAreplenishment, keyed by a string RecordID that is not an identity column. The
 * caller must set RecordID before insert, and a repeated value fails on the key. Besides Status
 * and ErrorMsg, the row carries its own create and update times and the DelTime, DelUser and IsDel
 * fields.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3FBAreplenishment")]
    public class K3FBAreplenishment
    {
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        [SugarColumn(ColumnName = "TaskID")]
        public string TaskID { get; set; }

        [SugarColumn(ColumnName = "PLNID")]
        public long? PLNID { get; set; }

        [SugarColumn(ColumnName = "PLNNumber")]
        public string PLNNumber { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderDate")]
        public DateTime? OrderDate { get; set; }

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
        /// Nullable, so a row can hold true, false or null, and a comparison with false does not
        /// match the null rows.
        /// </summary>
        [SugarColumn(ColumnName = "IsDel")]
        public bool? IsDel { get; set; }

    }
}
