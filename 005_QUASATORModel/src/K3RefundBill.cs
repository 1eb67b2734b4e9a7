/*
 * Maps a row of K3RefundBill, keyed by a long identity ID. Each row holds a refund amount for one
 * order, product and SKU of a seller, the K3 order and refund numbers, and Status, FailureType and
 * ErrorMsg.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3RefundBill")]
    public class K3RefundBill
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "AmazonOrderId")]
        public string AmazonOrderId { get; set; }

        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        [SugarColumn(ColumnName = "SellerSku")]
        public string SellerSku { get; set; }

        /// <summary>
        /// Non-nullable decimal, so every row has an amount, which is 0 if never assigned.
        /// AmountTax is a separate column and may be null.
        /// </summary>
        [SugarColumn(ColumnName = "Amount")]
        public decimal Amount { get; set; }

        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// FailureType is nullable while Status is not, so a row can carry a Status with no
        /// FailureType set.
        /// </summary>
        [SugarColumn(ColumnName = "FailureType")]
        public int? FailureType { get; set; }

        [SugarColumn(ColumnName = "K3OrderNumber")]
        public string K3OrderNumber { get; set; }

        [SugarColumn(ColumnName = "K3RefundNumber")]
        public string K3RefundNumber { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime UpdateTime { get; set; }

        [SugarColumn(ColumnName = "RefundDate")]
        public DateTime? RefundDate { get; set; }

        [SugarColumn(ColumnName = "AmountTax")]
        public decimal? AmountTax { get; set; }

    }
}
