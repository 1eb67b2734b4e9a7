using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Payment bill header for one supplier. RecordID is not an identity column, so the caller must
    /// assign a unique key before inserting. GoodsAmt, AdvanceAmt, ShipAmt, DiscountAmt and Amt are
    /// non-nullable decimals and read back as 0 rather than null. ReturnAmt, ActualPayedAmt and the
    /// four fee columns are nullable. Any C# arithmetic that mixes a non-nullable amount with one
    /// of these becomes null when that value is missing. For example, GoodsAmt 100 + ReturnAmt null
    /// gives null, not 100, unless it is written as ReturnAmt ?? 0.
    /// </summary>
    [SugarTable("VendorPayBill")]
    public class VendorPayBill
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar for materialisation. InputDate keeps
           /// DateTime.MinValue until it is set. CheckDate, AccountDate and ActualPayDate stay null
           /// until their step records a date.
           /// </summary>
           public VendorPayBill(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:付款单编号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PBNumber")]
           public string PBNumber {get;set;}

           /// <summary>
           /// Desc:供应商ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="VendorID")]
           public string VendorID {get;set;}

           /// <summary>
           /// Desc:币种
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CurrencyCode")]
           public string CurrencyCode {get;set;}

           /// <summary>
           /// Desc:付款方式
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PayType")]
           public string PayType {get;set;}

           /// <summary>
           /// Desc:应付货款
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="GoodsAmt")]
           public decimal GoodsAmt {get;set;}

           /// <summary>
           /// Desc:应付预付款
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="AdvanceAmt")]
           public decimal AdvanceAmt {get;set;}

           /// <summary>
           /// Desc:应付运费
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ShipAmt")]
           public decimal ShipAmt {get;set;}

           /// <summary>
           /// Desc:应付折扣
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="DiscountAmt")]
           public decimal DiscountAmt {get;set;}

           /// <summary>
           /// Desc:应付退款
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ReturnAmt")]
           public decimal? ReturnAmt {get;set;}

           /// <summary>
           /// Desc:应付金额
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Amt")]
           public decimal Amt {get;set;}

           /// <summary>
           /// Desc:实付金额
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActualPayedAmt")]
           public decimal? ActualPayedAmt {get;set;}

           /// <summary>
           /// Desc:银行账号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BankID")]
           public string BankID {get;set;}

           /// <summary>
           /// Desc:录入人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:录入日期
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:审核人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckUserID")]
           public string CheckUserID {get;set;}

           /// <summary>
           /// Desc:审核日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CheckDate")]
           public DateTime? CheckDate {get;set;}

           /// <summary>
           /// Desc:付款登账人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AccountUserID")]
           public string AccountUserID {get;set;}

           /// <summary>
           /// Desc:付款登账日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AccountDate")]
           public DateTime? AccountDate {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:物流费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ShippingFee")]
           public decimal? ShippingFee {get;set;}

           /// <summary>
           /// Desc:关税
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaxFee")]
           public decimal? TaxFee {get;set;}

           /// <summary>
           /// Desc:附加费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IncidentalsFee")]
           public decimal? IncidentalsFee {get;set;}

           /// <summary>
           /// Desc:其他费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OtherFee")]
           public decimal? OtherFee {get;set;}

           /// <summary>
           /// Desc:实际付款日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ActualPayDate")]
           public DateTime? ActualPayDate {get;set;}
    }
}
