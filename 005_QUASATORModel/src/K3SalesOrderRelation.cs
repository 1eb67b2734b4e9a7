using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Marketplace order lines gathered into one sales order (K3SalesOrder) through PRecordID.
    /// </summary>
    [SugarTable("K3SalesOrderRelation")]
    public class K3SalesOrderRelation
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderId")]
        public long? OrderId { get; set; }

        [SugarColumn(ColumnName = "OrderNumber")]
        public string OrderNumber { get; set; }

        [SugarColumn(ColumnName = "AmazonOrderId")]
        public string AmazonOrderId { get; set; }

        [SugarColumn(ColumnName = "SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>
        /// Not a column of this table: the product code mapped to SellerSKU, read in the detail list.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string ProductCode { get; set; }

        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }

        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }

        [SugarColumn(ColumnName = "IsFree")]
        public bool IsFree { get; set; }

        [SugarColumn(ColumnName = "TaxAmount")]
        public decimal? TaxAmount { get; set; }

        [SugarColumn(ColumnName = "Amount")]
        public decimal? Amount { get; set; }

        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }
    }
}
