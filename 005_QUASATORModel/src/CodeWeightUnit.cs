/*
 * Maps one row of the CodeWeightUnit table through SqlSugar attributes: the string Code is the
 * primary key, and Unit and IsValid are nullable text columns, with IsValid documented as
 * defaulting to T.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("CodeWeightUnit")]
    public partial class CodeWeightUnit
    {
           /// <summary>
           /// Sets nothing, so a new instance holds null in every string property until the caller
           /// or SqlSugar fills it.
           /// </summary>
           public CodeWeightUnit(){


           }
           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Code",IsPrimaryKey =true)]
           public string Code {get;set;}

           /// <summary>
           /// Desc:Unit
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Unit")]
           public string Unit {get;set;}

           /// <summary>
           /// Desc:是否有效
           /// Default:T
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}
    }
}
