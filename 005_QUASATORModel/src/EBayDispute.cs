/*
 * Maps one row of the eBayDispute table to an object through SqlSugar attributes. Each row holds a
 * dispute's identifiers, buyer and seller, item and price data, reason text and timestamps. The
 * class has no behaviour: SqlSugar builds its SQL from the attributes, so each ColumnName must
 * match the table exactly, while property names may differ.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("eBayDispute")]
    public class EBayDispute
    {
        /// <summary>
        /// Id is a surrogate key that the database generates, separate from the string DisputeID,
        /// so inserts should leave it unset.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [SugarColumn(ColumnName = "DisputeID")]
        public string DisputeID { get; set; }

        [SugarColumn(ColumnName = "DisputeRecordType")]
        public string DisputeRecordType { get; set; }

        [SugarColumn(ColumnName = "DisputeState")]
        public string DisputeState { get; set; }

        [SugarColumn(ColumnName = "DisputeStatus")]
        public string DisputeStatus { get; set; }

        [SugarColumn(ColumnName = "BuyerUserID")]
        public string BuyerUserID { get; set; }

        [SugarColumn(ColumnName = "SellerUserID")]
        public string SellerUserID { get; set; }

        [SugarColumn(ColumnName = "TransactionID")]
        public string TransactionID { get; set; }

        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// Nullable numeric and date properties read NULL columns as null rather than 0 or
        /// DateTime.MinValue, so callers must check HasValue.
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }

        [SugarColumn(ColumnName = "CurrentPrice")]
        public decimal? CurrentPrice { get; set; }

        /// <summary>
        /// The column is spelled currencyID while the property is CurrencyID; the ColumnName
        /// attribute is what joins the two.
        /// </summary>
        [SugarColumn(ColumnName = "currencyID")]
        public string CurrencyID { get; set; }

        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }

        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }

        [SugarColumn(ColumnName = "DisputeReason")]
        public string DisputeReason { get; set; }

        [SugarColumn(ColumnName = "DisputeExplanation")]
        public string DisputeExplanation { get; set; }

        [SugarColumn(ColumnName = "DisputeCreditEligibility")]
        public string DisputeCreditEligibility { get; set; }

        [SugarColumn(ColumnName = "DisputeCreatedTime")]
        public DateTime? DisputeCreatedTime { get; set; }

        [SugarColumn(ColumnName = "DisputeModifiedTime")]
        public DateTime? DisputeModifiedTime { get; set; }

        [SugarColumn(ColumnName = "Escalation")]
        public string Escalation { get; set; }

        [SugarColumn(ColumnName = "PurchaseProtection")]
        public string PurchaseProtection { get; set; }

        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// The property DisputeType maps to the snake_case column dispute_type, unlike the
        /// PascalCase columns above.
        /// </summary>
        [SugarColumn(ColumnName = "dispute_type")]
        public string DisputeType { get; set; }
    }
}
