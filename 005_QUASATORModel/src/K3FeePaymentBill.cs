/*
 * Maps a row of K3FeePaymentBill. Each row holds an amount with its currency as text, tied to a
 * seller, a bill date and a bill type string, plus Status, ErrorMsg, notes and timestamps.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3FeePaymentBill")]
    public class K3FeePaymentBill
    {
        /// <summary>
        /// Marked as identity only, so SqlSugar skips it on insert and the database assigns the
        /// value.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }

        [SugarColumn(ColumnName = "BillDate")]
        public DateTime? BillDate { get; set; }

        [SugarColumn(ColumnName = "BillType")]
        public string BillType { get; set; }

        [SugarColumn(ColumnName = "AmountCurrency")]
        public string AmountCurrency { get; set; }

        /// <summary>
        /// A decimal keeps amounts exact, and because it is nullable, a missing amount stays
        /// distinct from 0.
        /// </summary>
        [SugarColumn(ColumnName = "Amount")]
        public decimal? Amount { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        [SugarColumn(ColumnName = "Notes")]
        public string Notes { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "FBId")]
        public string FBId { get; set; }

        [SugarColumn(ColumnName = "FBCodes")]
        public string FBCodes { get; set; }
    }
}
