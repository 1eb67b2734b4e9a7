using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("CodeSupplierDeliveryType")]
    public partial class CodeSupplierDeliveryType
    {
           /// <summary>
           /// Maps one supplier delivery type row keyed by the string Code. SortID is nullable and
           /// its column default is 996, which the database applies only when an insert leaves the
           /// column out. InputDate is a non-null DateTime, while UpdateDate is nullable, so an
           /// unset UpdateDate is written as NULL. IsValid is a text flag whose column default is
           /// "T".
           /// </summary>
           public CodeSupplierDeliveryType(){


           }
           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Code",IsPrimaryKey =true)]
           public string Code {get;set;}

           /// <summary>
           /// Desc:Name
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Name")]
           public string Name {get;set;}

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
           /// Desc:SortID
           /// Default:996
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SortID")]
           public int? SortID {get;set;}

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
           public DateTime? UpdateDate {get;set;}

    }
}
