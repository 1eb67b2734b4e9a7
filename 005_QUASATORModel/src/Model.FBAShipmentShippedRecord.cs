using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///已发货记录
    /// </summary>
    [SugarTable("FBAShipmentShippedRecord")]
    public partial class FBAShipmentShippedRecord
    {
           /// <summary>
           /// Maps one shipped record. RecordID defaults to newid() in the column, but SqlSugar
           /// still inserts whatever the property holds. Status and CheckStatus default to 0 in the
           /// database but are nullable ints here, so rows written with null stay null. Filters on
           /// a value of 0 will not match those rows. ShippingFee, TaxFee, IncidentalsFee and
           /// OtherFee follow the same four fee kinds as the payable tables. They are nullable, so
           /// sums need a null check. The user and date pairs (Input, Last, LastConfirm,
           /// LastApprove, PrintPicking) each record who last did a step and when. Each pair is
           /// filled independently by its caller. Currency and CarrierCode are free text, and no
           /// foreign key to the carrier table is declared in this mapping.
           /// </summary>
           public FBAShipmentShippedRecord(){


           }
           /// <summary>
           /// Desc:
           /// Default:(newid())
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ShippedID")]
           public string ShippedID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="OutStoreID")]
           public string OutStoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ShippedTime")]
           public DateTime? ShippedTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastUserID")]
           public string LastUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastDate")]
           public DateTime? LastDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastConfirmDate")]
           public DateTime? LastConfirmDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastConfirmUserID")]
           public string LastConfirmUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastApproveDate")]
           public DateTime? LastApproveDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastApproveUserID")]
           public string LastApproveUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Status")]
           public int? Status {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CheckStatus")]
           public int? CheckStatus {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ShippingMode")]
           public string ShippingMode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="SchedulRemark")]
           public string SchedulRemark {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Change")]
           public string Change {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PrintPickingUserID")]
           public string PrintPickingUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PrintPickingDate")]
           public DateTime? PrintPickingDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Ptype")]
           public string Ptype {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ContainerNumber")]
           public string ContainerNumber {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="ShippingFee")]
           public decimal? ShippingFee {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="TaxFee")]
           public decimal? TaxFee {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="IncidentalsFee")]
           public decimal? IncidentalsFee {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="OtherFee")]
           public decimal? OtherFee {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="InvoiceNum")]
           public string InvoiceNum {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CarrierCode")]
           public string CarrierCode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Currency")]
           public string Currency {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="AllocationShippingFeeType")]
           public string AllocationShippingFeeType {get;set;}
    }
}
