/*
 * Maps one row of Amazon_ProfitReport, which holds one order's profit figures for a seller under a
 * TaskID. Money values are nullable decimals, so each one can be absent regardless of the others.
 * Some amounts sit beside RMB columns, and AmountCurrency is a separate string. The class only
 * carries values: totals such as TotalAmazonFees, TotalOrderProfitAmount or ProfitAmount are
 * stored as given, not computed from the other columns.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_ProfitReport")]
    public class AmazonProfitreport
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// TaskID is a non-nullable int of the same type as AmazonProfittask.ID, so a new object
        /// holds 0 here until a caller sets it. Nothing in this class enforces a link between the
        /// two.
        /// </summary>
        [SugarColumn(ColumnName = "TaskID")]
        public int TaskID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        [SugarColumn(ColumnName = "ProductTitle")]
        public string ProductTitle { get; set; }

        [SugarColumn(ColumnName = "TotalProductCharges")]
        public decimal? TotalProductCharges { get; set; }

        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }

        [SugarColumn(ColumnName = "TotalPromotionalRebates")]
        public decimal? TotalPromotionalRebates { get; set; }

        [SugarColumn(ColumnName = "FBAFulfilmentFees")]
        public decimal? FBAFulfilmentFees { get; set; }

        [SugarColumn(ColumnName = "Commission")]
        public decimal? Commission { get; set; }

        [SugarColumn(ColumnName = "TotalShippingChargeback")]
        public decimal? TotalShippingChargeback { get; set; }

        [SugarColumn(ColumnName = "TotalAmazonFees")]
        public decimal? TotalAmazonFees { get; set; }

        [SugarColumn(ColumnName = "TotalOtherAmount")]
        public decimal? TotalOtherAmount { get; set; }

        [SugarColumn(ColumnName = "TotalRefundAmount")]
        public decimal? TotalRefundAmount { get; set; }

        [SugarColumn(ColumnName = "TotalOrderProfitAmount")]
        public decimal? TotalOrderProfitAmount { get; set; }

        [SugarColumn(ColumnName = "ProfitAmount")]
        public decimal? ProfitAmount { get; set; }

        [SugarColumn(ColumnName = "AmountCurrency")]
        public string AmountCurrency { get; set; }

        [SugarColumn(ColumnName = "TotalFBMShippingFee")]
        public decimal? TotalFBMShippingFee { get; set; }

        [SugarColumn(ColumnName = "TotalPurchaseRMB")]
        public decimal? TotalPurchaseRMB { get; set; }

        [SugarColumn(ColumnName = "ProfitRMB")]
        public decimal? ProfitRMB { get; set; }

        /// <summary>
        /// ProfitRate is a decimal? like the amounts. The class does not define its scale or how it
        /// relates to ProfitRMB.
        /// </summary>
        [SugarColumn(ColumnName = "ProfitRate")]
        public decimal? ProfitRate { get; set; }

        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }

        [SugarColumn(ColumnName = "GiftWrapFee")]
        public decimal? GiftWrapFee { get; set; }

        [SugarColumn(ColumnName = "OtherFee")]
        public decimal? OtherFee { get; set; }

        [SugarColumn(ColumnName = "TotalFBAShippingFee")]
        public decimal? TotalFBAShippingFee { get; set; }

        /// <summary>
        /// Sku, Qty and Price are single nullable values on the report row. AmazonProfitreportdtl
        /// has TaskID and OrderID columns of the same types, so rows of the two tables can be
        /// matched by those values.
        /// </summary>
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
    }
}
