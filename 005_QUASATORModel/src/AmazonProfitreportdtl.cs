/*
 * Maps one row of Amazon_ProfitReportDtl, which holds per-SKU quantities and costs for an order.
 * Each row is identified by TaskID and OrderID alongside its own database-generated ID.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_ProfitReportDtl")]
    public class AmazonProfitreportdtl
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "TaskID")]
        public int TaskID { get; set; }

        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        [SugarColumn(ColumnName = "Asin")]
        public string Asin { get; set; }

        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// SKUQty and ProductQty are separate nullable ints, so a row can record both counts.
        /// Nothing here derives one from the other.
        /// </summary>
        [SugarColumn(ColumnName = "SKUQty")]
        public int? SKUQty { get; set; }

        [SugarColumn(ColumnName = "ProductQty")]
        public int? ProductQty { get; set; }

        [SugarColumn(ColumnName = "PurchaseRMB")]
        public decimal? PurchaseRMB { get; set; }

        [SugarColumn(ColumnName = "FBMShippingFee")]
        public decimal? FBMShippingFee { get; set; }

        [SugarColumn(ColumnName = "ProductCharges")]
        public decimal? ProductCharges { get; set; }
    }
}
