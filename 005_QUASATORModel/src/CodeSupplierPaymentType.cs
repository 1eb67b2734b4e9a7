using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///供应商付款方式
    ///</summary>
    [SugarTable("CodeSupplierPaymentType")]
    public partial class CodeSupplierPaymentType
    {
           /// <summary>
           /// Maps one supplier payment type row keyed by the string Code. Mode holds the payment
           /// method name. There are no audit columns here, only the IsValid text flag, whose
           /// column default is "T".
           /// </summary>
           public CodeSupplierPaymentType(){


           }
           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Code",IsPrimaryKey =true)]
           public string Code {get;set;}

           /// <summary>
           /// Desc:付款方式
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Mode")]
           public string Mode {get;set;}

           /// <summary>
           /// Desc:是否有效
           /// Default:T
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

    }
}
