/*
 * Maps eBayRefillTask rows, each naming an order line by OrderId, ItemId and SKU together with its
 * seller, site and listing type. Each row also carries Status and Message strings.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("eBayRefillTask")]
    public class EBayRefillTask
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "OrderId")]
        public string OrderId { get; set; }

        [SugarColumn(ColumnName = "ItemId")]
        public string ItemId { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// Quantity is a non-nullable int, so an object inserted without setting it writes 0,
        /// whereas AddQuantity below can stay null.
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// EffectTime is nullable, so the row can be stored before any time is set.
        /// </summary>
        [SugarColumn(ColumnName = "EffectTime")]
        public DateTime? EffectTime { get; set; }

        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }

        [SugarColumn(ColumnName = "Message")]
        public string Message { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "ListingSite")]
        public string ListingSite { get; set; }

        [SugarColumn(ColumnName = "AddQuantity")]
        public int? AddQuantity { get; set; }

        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }
    }
}
