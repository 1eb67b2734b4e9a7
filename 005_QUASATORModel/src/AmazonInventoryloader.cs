/*
 * Maps a row of Amazon_InventoryLoader: one listing line per SKU and seller. Each row has product
 * id and type, price, condition, quantity, an add/delete action, shipping options, note,
 * fulfillment center and handling time. It also carries a status, feed submission id, error
 * message, product code, publish id, battery and dangerous-goods fields and a delete flag.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_InventoryLoader")]
    public  class AmazonInventoryloader
    {
           /// <summary>
           /// Identity key assigned by the database; SqlSugar skips it on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="sku")]
           public string Sku {get;set;}

           [SugarColumn(ColumnName="product_id")]
           public string ProductId {get;set;}

           [SugarColumn(ColumnName="product_id_type")]
           public string ProductIdType {get;set;}

           [SugarColumn(ColumnName="price")]
           public decimal? Price {get;set;}

           [SugarColumn(ColumnName="item_condition")]
           public string ItemCondition {get;set;}

           [SugarColumn(ColumnName="quantity")]
           public int? Quantity {get;set;}

           /// <summary>
           /// AddDelete is a string column, so the action is stored as text rather than as a flag.
           /// </summary>
           [SugarColumn(ColumnName="add_delete")]
           public string AddDelete {get;set;}

           [SugarColumn(ColumnName="will_ship_internationally")]
           public string WillShipInternationally {get;set;}

           [SugarColumn(ColumnName="expedited_shipping")]
           public string ExpeditedShipping {get;set;}

           [SugarColumn(ColumnName="item_note")]
           public string ItemNote {get;set;}

           [SugarColumn(ColumnName="fulfillment_center_id")]
           public string FulfillmentCenterId {get;set;}

           [SugarColumn(ColumnName="status")]
           public string Status {get;set;}

           [SugarColumn(ColumnName="inputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="inputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="lastupdate")]
           public DateTime? Lastupdate {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="feedSubmissionId")]
           public string FeedSubmissionId {get;set;}

           [SugarColumn(ColumnName="errorMessage")]
           public string ErrorMessage {get;set;}

           [SugarColumn(ColumnName="handling_time")]
           public int? HandlingTime {get;set;}

           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           [SugarColumn(ColumnName="PublishID")]
           public int? PublishID {get;set;}

           [SugarColumn(ColumnName="batteries_required")]
           public bool? BatteriesRequired {get;set;}

           /// <summary>
           /// This property takes the column's snake_case name as its own, unlike the PascalCase
           /// used elsewhere, so code referring to it must use that exact name.
           /// </summary>
           [SugarColumn(ColumnName="supplier_declared_dg_hz_regulation1")]
           public string supplier_declared_dg_hz_regulation1 {get;set;}

           /// <summary>
           /// IsDel is a nullable bool, so null, false and true are three distinct stored states.
           /// </summary>
           [SugarColumn(ColumnName="IsDel")]
           public bool? IsDel {get;set;}

    }
}
