/*
 * Maps a row of K3ReturnStockRelation, with a long identity ID. Each row ties a string PRecordID
 * to an order, SKU, quantity, disposition and return date.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("K3ReturnStockRelation")]
    public class K3ReturnStockRelation
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        /// <summary>
        /// A string, the same type as the RecordID of K3ReturnStockV2. No foreign key is declared
        /// here.
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SugarColumn(ColumnName = "AmazonOrderId")]
        public string AmazonOrderId { get; set; }

        [SugarColumn(ColumnName = "SellerSku")]
        public string SellerSku { get; set; }

        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }

        [SugarColumn(ColumnName = "DetailedDisposition")]
        public string DetailedDisposition { get; set; }

        [SugarColumn(ColumnName = "ReturnDate")]
        public DateTime? ReturnDate { get; set; }

    }
}
