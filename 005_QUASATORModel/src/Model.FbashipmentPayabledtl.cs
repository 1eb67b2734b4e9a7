using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///运费,尾程,杂费明细
    /// </summary>
    [SugarTable("FBAShipment_PayableDtl")]
    public partial class FbashipmentPayabledtl
    {
           /// <summary>
           /// Maps one detail line of a payable. PRecordID links the line to its header.
           /// SPDtlRecordID and SourceID are non-nullable, so every line has to name its source.
           /// OrderDate is a non-nullable DateTime, and if it is left unset it is written as
           /// DateTime.MinValue, which an SQL Server datetime column rejects. PayAmt is
           /// non-nullable, while every other amount is nullable.
           /// </summary>
           public FbashipmentPayabledtl(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PRecordID")]
           public string PRecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="SPDtlRecordID")]
           public string SPDtlRecordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="SourceID")]
           public string SourceID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="SKU")]
           public string SKU {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Qty")]
           public decimal? Qty {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Price")]
           public decimal? Price {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="PayAmt")]
           public decimal PayAmt {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BackAmt")]
           public decimal? BackAmt {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaiedAmt")]
           public decimal? PaiedAmt {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Payer")]
           public string Payer {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayDate")]
           public DateTime? PayDate {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="OrderDate")]
           public DateTime OrderDate {get;set;}

           /// <summary>
           /// Desc:应付 码费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayTaxFeeAmt")]
           public decimal? PayTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:已付码费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidTaxFeeAmt")]
           public decimal? PaidTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:应付 杂费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayIncidentalsFeeAmt")]
           public decimal? PayIncidentalsFeeAmt {get;set;}

           /// <summary>
           /// Desc:已付 杂费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidIncidentalsFeeAmt")]
           public decimal? PaidIncidentalsFeeAmt {get;set;}

           /// <summary>
           /// Desc:应付 其他费用
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayOtherFeeAmt")]
           public decimal? PayOtherFeeAmt {get;set;}

           /// <summary>
           /// Desc:已付 其他 费用
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidOtherFeeAmt")]
           public decimal? PaidOtherFeeAmt {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:"O"正常 "C"作废
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:已退 码费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BackTaxFeeAmt")]
           public decimal? BackTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:已退 杂费
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BackIncidentalsFeeAmt")]
           public decimal? BackIncidentalsFeeAmt {get;set;}

           /// <summary>
           /// Desc:已退 其他费用
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BackOtherFeeAmt")]
           public decimal? BackOtherFeeAmt {get;set;}

           /// <summary>
           /// Desc:发票号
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
           [SugarColumn(ColumnName ="PayableDtlType")]
           public string PayableDtlType {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="OSRecordID")]
           public string OSRecordID {get;set;}
    }
}
