using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("CurrencyRateChangeLog")]
    public partial class CurrencyRateChangeLog
    {
           /// <summary>
           /// Maps one row of currency rate history. ID is a database identity, so it is assigned
           /// on insert and should not be set by the caller. CurrencyID is required, and OldRate
           /// and CurRate are non-null decimals that default to 0 in the column. For example,
           /// moving a rate from 6.5 to 6.8 stores OldRate 6.5 and CurRate 6.8. IsValid has no
           /// column default here.
           /// </summary>
           public CurrencyRateChangeLog(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey =true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Code")]
           public string Code {get;set;}

           /// <summary>
           /// Desc:CurrencyID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="CurrencyID")]
           public string CurrencyID {get;set;}

           /// <summary>
           /// Desc:OldRate
           /// Default:((0))
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="OldRate")]
           public decimal OldRate {get;set;}

           /// <summary>
           /// Desc:CurRate
           /// Default:((0))
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="CurRate")]
           public decimal CurRate {get;set;}

           /// <summary>
           /// Desc:InputDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:InputUserID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:IsValid
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:UpdateDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}
    }
}
