/*
 * Maps one row of the Amazon_FBA_Order table to an object for the SqlSugar ORM. The class
 * attribute names the table, and each property's SugarColumn attribute names the column it reads
 * and writes. The class holds only data and has no logic. The column names are mostly camelCase
 * while the properties are PascalCase, so queries go through the ColumnName strings, and those
 * strings must match the database exactly.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBA_Order")]
    public class AmazonFbaOrder
    {
        public AmazonFbaOrder(){

        }

        /// <summary>
        /// ID is an identity primary key, so the database assigns the value and SqlSugar leaves it
        /// out of inserts. An ID set before insert is not stored.
        /// </summary>
        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

        [SugarColumn(ColumnName="sellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="shipmentDate")]
        public DateTime? ShipmentDate {get;set;}

        [SugarColumn(ColumnName="sku")]
        public string Sku {get;set;}

        [SugarColumn(ColumnName="fnsku")]
        public string Fnsku {get;set;}

        [SugarColumn(ColumnName="asin")]
        public string Asin {get;set;}

        [SugarColumn(ColumnName="fulfillmentCenterId")]
        public string FulfillmentCenterId {get;set;}

        /// <summary>
        /// Nullable types let a NULL column come back as null instead of a default such as 0.
        /// Quantity and each price column can be absent independently.
        /// </summary>
        [SugarColumn(ColumnName="quantity")]
        public int? Quantity {get;set;}

        [SugarColumn(ColumnName="amazonOrderId")]
        public string AmazonOrderId {get;set;}

        [SugarColumn(ColumnName="currency")]
        public string Currency {get;set;}

        [SugarColumn(ColumnName="itemPricePerUnit")]
        public decimal? ItemPricePerUnit {get;set;}

        [SugarColumn(ColumnName="shippingPrice")]
        public decimal? ShippingPrice {get;set;}

        [SugarColumn(ColumnName="giftWrapPrice")]
        public decimal? GiftWrapPrice {get;set;}

        [SugarColumn(ColumnName="shipCity")]
        public string ShipCity {get;set;}

        [SugarColumn(ColumnName="shipState")]
        public string ShipState {get;set;}

        [SugarColumn(ColumnName="shipPostalCode")]
        public string ShipPostalCode {get;set;}

        [SugarColumn(ColumnName="reportID")]
        public string ReportID {get;set;}

        [SugarColumn(ColumnName="lastUpdate")]
        public DateTime? LastUpdate {get;set;}
    }
}
