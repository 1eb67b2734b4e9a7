using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///供应商产品类型
    ///</summary>
    [SugarTable("CodeSupplierProductType")]
    public partial class CodeSupplierProductType
    {
           /// <summary>
           /// Maps one supplier product type row keyed by the string Code. Mode holds the product
           /// type name, not a payment mode. The only other column is IsValid, a text flag whose
           /// column default is "T".
           /// </summary>
           public CodeSupplierProductType(){


           }
           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Code",IsPrimaryKey =true)]
           public string Code {get;set;}

           /// <summary>
           /// Desc:产品类型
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
