using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 供应商
    ///</summary>
    [SugarTable("Pu_Supplier")]
    public   class PuSupplier
    {
           /// <summary>
           /// Desc:ID
           /// Default:	
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:供应商ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="SupplierID")]
           public string SupplierID {get;set;}

           /// <summary>
           /// Desc:供应商全称
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="SupplierName")]
           public string SupplierName {get;set;}

           /// <summary>
           /// Desc:简称
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ShortName")]
           public string ShortName {get;set;}

           /// <summary>
           /// Desc:分类
           /// Default:1	
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Class")]
           public string Class {get;set;}

           /// <summary>
           /// Desc:付款期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PayDate")]
           public int? PayDate {get;set;}

           /// <summary>
           /// Desc:账号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UserID")]
           public string UserID {get;set;}

           /// <summary>
           /// Desc:银行信息
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BankInfo")]
           public string BankInfo {get;set;}

           /// <summary>
           /// Desc:默认付款币种
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Currency")]
           public string Currency {get;set;}

           /// <summary>
           /// Desc:联系人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Contact")]
           public string Contact {get;set;}

           /// <summary>
           /// Desc:地址
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Address")]
           public string Address {get;set;}

           /// <summary>
           /// Desc:邮编
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Zip")]
           public string Zip {get;set;}

           /// <summary>
           /// Desc:电话1
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Tel1")]
           public string Tel1 {get;set;}

           /// <summary>
           /// Desc:电话2
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Tel2")]
           public string Tel2 {get;set;}

           /// <summary>
           /// Desc:传真
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Fax")]
           public string Fax {get;set;}

           /// <summary>
           /// Desc:邮箱1
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Email1")]
           public string Email1 {get;set;}

           /// <summary>
           /// Desc:邮箱2
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Email2")]
           public string Email2 {get;set;}

           /// <summary>
           /// Desc:QQ
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="QQ")]
           public string QQ {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:状态
           /// Default:1	
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Status")]
           public string Status {get;set;}
    }
}
