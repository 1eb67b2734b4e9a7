/*
 * Maps a row of K3ReturnStock, keyed by a long identity ID. Each row holds a returned Quantity for
 * one order and SKU of a seller, the K3 order and return numbers, a DetailedDisposition text and a
 * ReturnDate.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3ReturnStock")]
    public class K3ReturnStock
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
        /// Non-nullable int, so an unassigned quantity is 0 rather than null.
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        [SugarColumn(ColumnName = "FailureType")]
        public int? FailureType { get; set; }

        [SugarColumn(ColumnName = "ErrorMsg")]
        public string ErrorMsg { get; set; }

        [SugarColumn(ColumnName = "K3OrderNumber")]
        public string K3OrderNumber { get; set; }

        [SugarColumn(ColumnName = "K3ReturnNumber")]
        public string K3ReturnNumber { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// DetailedDisposition and ReturnDate also appear on K3ReturnStockRelation with the same
        /// names and types, so values can be copied across field by field.
        /// </summary>
        [SugarColumn(ColumnName = "DetailedDisposition")]
        public string DetailedDisposition { get; set; }

        [SugarColumn(ColumnName = "ReturnDate")]
        public DateTime? ReturnDate { get; set; }

    }
}
