using SqlSugar;
using System;
namespace QUASATOR.Model
{
    /// <summary>
    ///运费,尾程,杂费应收应付
    /// </summary>
    [SugarTable("FBAShipment_Payable")]
    public partial class FbashipmentPayable
    {
           /// <summary>
           /// Maps the payable header for freight, last-mile and miscellaneous fees. RecordID is a
           /// string primary key with no default shown, so the caller must supply it. PayAmt and
           /// PaidAmt are non-nullable decimals, and they read 0 when unset. The other amounts are
           /// nullable, so sums over them need a null check. For example, PayAmt 100 with PaidAmt
           /// 40 leaves 60 outstanding before BackAmt and DeductAmt are counted. The tax,
           /// incidental and other fees are kept as separate pay and paid pairs, and each pair is
           /// tracked on its own.
           /// </summary>
           public FbashipmentPayable(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:标记
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CarrierCode")]
           public string CarrierCode {get;set;}

           /// <summary>
           /// Desc:币别
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="CurrencyID")]
           public string CurrencyID {get;set;}

           /// <summary>
           /// Desc:应付金额
           /// Default:((0))
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="PayAmt")]
           public decimal PayAmt {get;set;}

           /// <summary>
           /// Desc:已付金额
           /// Default:((0))
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName ="PaidAmt")]
           public decimal PaidAmt {get;set;}

           /// <summary>
           /// Desc:已退金额
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="BackAmt")]
           public decimal? BackAmt {get;set;}

           /// <summary>
           /// Desc:预应付金额
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PreAmt")]
           public decimal? PreAmt {get;set;}

           /// <summary>
           /// Desc:抵扣金额
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="DeductAmt")]
           public decimal? DeductAmt {get;set;}

           /// <summary>
           /// Desc:最后更新时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="LastUpdateDate")]
           public DateTime? LastUpdateDate {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:应付码费金额
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PayTaxFeeAmt")]
           public decimal? PayTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:已付码费金额
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName ="PaidTaxFeeAmt")]
           public decimal? PaidTaxFeeAmt {get;set;}

           /// <summary>
           /// Desc:应付杂费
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
    }
}
