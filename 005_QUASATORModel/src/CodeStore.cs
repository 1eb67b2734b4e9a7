using System;
using SqlSugar;

namespace QUASATOR.Model
{
    ///<summary>
    ///仓库代码表
    ///</summary>
    [SugarTable("CodeStore")]
    public partial class CodeStore
    {
           /// <summary>
           /// Maps one warehouse row keyed by the string Code. Every column except Code is
           /// nullable, and the DateTime, Int16, int and bool members are nullable to match, so an
           /// unset value is written as NULL. There are two ordering columns: OrderID is an Int16
           /// and SortID is an int, so OrderID cannot hold values above 32767. IsThirdWarehouse
           /// defaults to 0 in the column. TransferStoreInitTime, when null, turns off simulated
           /// stock-in for a transfer warehouse, and the column note says it is not editable from
           /// the front end. IsValid is a text flag whose column default is "T".
           /// </summary>
           public CodeStore(){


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
           /// Desc:负责人ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AdminUserID")]
           public string AdminUserID {get;set;}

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
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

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

           /// <summary>
           /// Desc:是否有效
           /// Default:T
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:排列顺序
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderID")]
           public Int16? OrderID {get;set;}

           /// <summary>
           /// Desc:地区
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Area")]
           public string Area {get;set;}

           /// <summary>
           /// Desc:第三方仓库
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsThirdWarehouse")]
           public bool? IsThirdWarehouse {get;set;}

           /// <summary>
           /// Desc:排序号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SortID")]
           public int? SortID {get;set;}

           /// <summary>
           /// Desc:仓库地址
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StoreAddress")]
           public string StoreAddress {get;set;}

           /// <summary>
           /// Desc:转运仓，入库模拟初始化时间，YYYYMMDD格式，为空时不进行模拟入库,前台不可修改
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TransferStoreInitTime")]
           public DateTime? TransferStoreInitTime {get;set;}
    }
}
