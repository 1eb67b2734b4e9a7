using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///
    /// </summary>
    [SugarTable("FBAShipment_PayableLog")]
    public partial class FbashipmentPayablelog
    {
           /// <summary>
           /// Maps one payable log entry. RecordID is a string key that the caller supplies, and
           /// PRecordID points to the payable header. The amounts are all nullable and hold the
           /// values for each posting. They mirror the header and detail fee pairs, except that the
           /// paid amount uses the spelling PaiedAmt, as in the detail table. PostingDate and
           /// PostingUserID record who posted the entry and when, and both stay null unless they
           /// are set.
           /// </summary>
           public FbashipmentPayablelog(){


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
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PostingUserID")]
           public string PostingUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PostingDate")]
           public DateTime? PostingDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayAmt")]
           public decimal? PayAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaiedAmt")]
           public decimal? PaiedAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayTaxFeeAmt")]
           public decimal? PayTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidTaxFeeAmt")]
           public decimal? PaidTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayIncidentalsFeeAmt")]
           public decimal? PayIncidentalsFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidIncidentalsFeeAmt")]
           public decimal? PaidIncidentalsFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayOtherFeeAmt")]
           public decimal? PayOtherFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidOtherFeeAmt")]
           public decimal? PaidOtherFeeAmt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}
    }
}
