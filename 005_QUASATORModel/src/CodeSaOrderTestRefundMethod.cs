using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///退款方式
    ///</summary>
    [SugarTable("CodeSaOrderTestRefundMethod")]
    public partial class CodeSaOrderTestRefundMethod
    {
           /// <summary>
           /// Maps one row of the CodeSaOrderTestRefundMethod lookup, keyed by the string RecordID.
           /// The constructor assigns nothing, so both dates hold DateTime.MinValue and the strings
           /// hold null until set. IsValid is stored as text with a column default of "T".
           /// InputUserID and InputDate map non-null columns and need values before an insert.
           /// </summary>
           public CodeSaOrderTestRefundMethod(){


           }
           /// <summary>
           /// Desc:RecordID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey =true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:CName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CName")]
           public string CName {get;set;}

           /// <summary>
           /// Desc:录入人
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           /// <summary>
           /// Desc:是否有效
           /// Default:T
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:修改人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           /// <summary>
           /// Desc:修改时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime UpdateDate {get;set;}
    }
}
