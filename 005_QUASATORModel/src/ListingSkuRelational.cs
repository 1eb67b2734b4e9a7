/*
 * Maps one row of the ListingSkuRelational table through SqlSugar attributes. Each row links a
 * listing, identified by site, seller and SKU, to a product code with an optional quantity, and
 * records who last updated it and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("ListingSkuRelational")]
  public  class ListingSkuRelational
    {
        /// <summary>
        /// Identity primary key, so the database assigns the value on insert.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// The property is named RecordID but binds to the PRecordID column, so SQL written against
        /// the table must use the column name.
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string RecordID { get; set; }

        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }

        [SugarColumn(ColumnName = "ItemIndex")]
        public int ItemIndex { get; set; }

        [SugarColumn(ColumnName = "RelationalType")]
        public string RelationalType { get; set; }
    }
}
