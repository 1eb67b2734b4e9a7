/*
 * Maps a row of Amazon_InventoryAdjustments: one inventory adjustment line per seller. Each row
 * has an adjusted date, transaction item id, SKU identifiers, product name, fulfillment center,
 * quantity, reason and disposition, plus the report and merchant it came from and its load
 * timestamps.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_InventoryAdjustments")]
    public  class AmazonInventoryadjustments
    {
           /// <summary>
           /// Identity key assigned by the database; SqlSugar leaves it out of inserts.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// The lowercase column names are bound to PascalCase properties through ColumnName, so
           /// renaming a property does not change the column it reads and writes.
           /// </summary>
           [SugarColumn(ColumnName="adjusteddate")]
           public DateTime? Adjusteddate {get;set;}

           /// <summary>
           /// Transactionitemid is a nullable 64-bit value, so ids beyond the int range fit.
           /// </summary>
           [SugarColumn(ColumnName="transactionitemid")]
           public long? Transactionitemid {get;set;}

           [SugarColumn(ColumnName="sku")]
           public string Sku {get;set;}

           [SugarColumn(ColumnName="fnsku")]
           public string Fnsku {get;set;}

           [SugarColumn(ColumnName="asin")]
           public string Asin {get;set;}

           [SugarColumn(ColumnName="productname")]
           public string Productname {get;set;}

           [SugarColumn(ColumnName="fulfillmentcenterid")]
           public string Fulfillmentcenterid {get;set;}

           [SugarColumn(ColumnName="quantity")]
           public int? Quantity {get;set;}

           [SugarColumn(ColumnName="reason")]
           public string Reason {get;set;}

           [SugarColumn(ColumnName="disposition")]
           public string Disposition {get;set;}

           [SugarColumn(ColumnName="LastUpdateTime")]
           public DateTime? LastUpdateTime {get;set;}

           [SugarColumn(ColumnName="ReportID")]
           public string ReportID {get;set;}

           [SugarColumn(ColumnName="MerchantId")]
           public string MerchantId {get;set;}

           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

    }
}
