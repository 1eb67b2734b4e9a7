/*
 * Maps a row of Amazon_InvoiceSetting for SqlSugar: one seller's invoice settings. It covers
 * company and address details, contact fields, VAT number and rate, two template columns, a logo
 * image, and a long run of text columns from INVOICE to PromotionsTitle. The class carries no
 * logic; SqlSugar builds its SQL from the attributes, and rows are keyed on SellerID, not ID.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_InvoiceSetting")]
    public  class Amazon_InvoiceSetting
    {
           /// <summary>
           /// ID is an identity column but not the primary key. The database assigns it and
           /// SqlSugar leaves it out of inserts, while updates and deletes by entity match on
           /// SellerID.
           /// </summary>
           [SugarColumn(ColumnName="ID", IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// SellerID is the primary key, so each seller has at most one settings row, and the
           /// caller must set it before insert.
           /// </summary>
           [SugarColumn(ColumnName="SellerID",IsPrimaryKey=true)]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="CompanyName")]
           public string CompanyName {get;set;}

           [SugarColumn(ColumnName="VATTemplate")]
           public string VATTemplate {get;set;}

           [SugarColumn(ColumnName="NormalTemplate")]
           public string NormalTemplate {get;set;}

           [SugarColumn(ColumnName="Address1")]
           public string Address1 {get;set;}

           [SugarColumn(ColumnName="Address2")]
           public string Address2 {get;set;}

           [SugarColumn(ColumnName="City")]
           public string City {get;set;}

           [SugarColumn(ColumnName="State")]
           public string State {get;set;}

           [SugarColumn(ColumnName="Country")]
           public string Country {get;set;}

           [SugarColumn(ColumnName="Tel")]
           public string Tel {get;set;}

           [SugarColumn(ColumnName="Email")]
           public string Email {get;set;}

           [SugarColumn(ColumnName="VATNumber")]
           public string VATNumber {get;set;}

           /// <summary>
           /// VATRate is the only decimal among the money-related fields; a null rate is stored as
           /// NULL, not as zero.
           /// </summary>
           [SugarColumn(ColumnName="VATRate")]
           public decimal? VATRate {get;set;}

           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}

           /// <summary>
           /// LogoImage holds raw image bytes in a binary column; this class does not check their
           /// format or size.
           /// </summary>
           [SugarColumn(ColumnName="LogoImage")]
           public byte[] LogoImage {get;set;}

           /// <summary>
           /// From here to PromotionsTitle every column is a plain string, and the class puts no
           /// length or format on any of them.
           /// </summary>
           [SugarColumn(ColumnName="INVOICE")]
           public string INVOICE {get;set;}

           [SugarColumn(ColumnName="VAT")]
           public string VAT {get;set;}

           [SugarColumn(ColumnName="InvoiceNumber")]
           public string InvoiceNumber {get;set;}

           /// <summary>
           /// Date is a string column, unlike the DateTime? UpdateDate above, so it is not parsed
           /// or checked as a date.
           /// </summary>
           [SugarColumn(ColumnName="Date")]
           public string Date {get;set;}

           [SugarColumn(ColumnName="BillTo")]
           public string BillTo {get;set;}

           [SugarColumn(ColumnName="Description")]
           public string Description {get;set;}

           /// <summary>
           /// Quantity, Price, Shipping, Amount and the totals that follow are strings, so any
           /// arithmetic on their contents needs parsing first.
           /// </summary>
           [SugarColumn(ColumnName="Quantity")]
           public string Quantity {get;set;}

           [SugarColumn(ColumnName="Price")]
           public string Price {get;set;}

           [SugarColumn(ColumnName="Shipping")]
           public string Shipping {get;set;}

           [SugarColumn(ColumnName="Amount")]
           public string Amount {get;set;}

           [SugarColumn(ColumnName="PurchaseExVAT")]
           public string PurchaseExVAT {get;set;}

           [SugarColumn(ColumnName="ShippingExVAT")]
           public string ShippingExVAT {get;set;}

           [SugarColumn(ColumnName="Purchase")]
           public string Purchase {get;set;}

           [SugarColumn(ColumnName="VATTotal")]
           public string VATTotal {get;set;}

           [SugarColumn(ColumnName="GrandTotal")]
           public string GrandTotal {get;set;}

           /// <summary>
           /// PostalCode sits among the text columns, apart from the address fields above. Mapping
           /// goes by ColumnName, so where a property sits in the class does not change which
           /// column it binds to.
           /// </summary>
           [SugarColumn(ColumnName="PostalCode")]
           public string PostalCode {get;set;}

           [SugarColumn(ColumnName="CurrencySymbol")]
           public string CurrencySymbol {get;set;}

           /// <summary>
           /// Each ...Title column is a separate string, so adding another one needs both a
           /// database column and a property with a matching ColumnName.
           /// </summary>
           [SugarColumn(ColumnName="VATNumberTitle")]
           public string VATNumberTitle {get;set;}

           [SugarColumn(ColumnName="UnitPriceExclVATTitle")]
           public string UnitPriceExclVATTitle {get;set;}

           [SugarColumn(ColumnName="UnitPriceInclVATTitle")]
           public string UnitPriceInclVATTitle {get;set;}

           [SugarColumn(ColumnName="VATRateTitle")]
           public string VATRateTitle {get;set;}

           [SugarColumn(ColumnName="SubTotalInclVATTitle")]
           public string SubTotalInclVATTitle {get;set;}

           [SugarColumn(ColumnName="SubTotalExclVATTitle")]
           public string SubTotalExclVATTitle {get;set;}

           [SugarColumn(ColumnName="VATSubTotalTitle")]
           public string VATSubTotalTitle {get;set;}

           [SugarColumn(ColumnName="OrderDateTitle")]
           public string OrderDateTitle {get;set;}

           [SugarColumn(ColumnName="OrderNoTitle")]
           public string OrderNoTitle {get;set;}

           [SugarColumn(ColumnName="InvDateTitle")]
           public string InvDateTitle {get;set;}

           [SugarColumn(ColumnName="DeliveryTitle")]
           public string DeliveryTitle {get;set;}

           [SugarColumn(ColumnName="ShippingChargeTitle")]
           public string ShippingChargeTitle {get;set;}

           [SugarColumn(ColumnName="GiftWrapTitle")]
           public string GiftWrapTitle {get;set;}

           [SugarColumn(ColumnName="PromotionsTitle")]
           public string PromotionsTitle {get;set;}

    }
}
