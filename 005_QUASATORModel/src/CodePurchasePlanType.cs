using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///采购计划单类型
    ///</summary>
    [SugarTable("CodePurchasePlanType")]
    public partial class CodePurchasePlanType
    {
           /// <summary>
           /// Maps one row of the CodePurchasePlanType lookup table, keyed by the string RecordID.
           /// The constructor sets nothing, so a new instance has null strings and
           /// DateTime.MinValue for both dates until the caller fills them. IsValid is a string
           /// flag whose column default is "T", but that default applies only when an insert leaves
           /// the column out. A value set here, including null, is sent as given.
           /// </summary>
           public CodePurchasePlanType(){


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
           /// Desc:录入日期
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
