using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 报价明细单
    ///</summary>
    [SugarTable("Quotation")]
    public   class Quotation
    {
           /// <summary>
           /// Desc:记录号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true)]
           public string ID {get;set;}

           /// <summary>
           /// Desc:产品编号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           /// <summary>
           /// Desc:供应商ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="VendorID")]
           public string VendorID {get;set;}

           /// <summary>
           /// Desc:单价
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OfferPrice")]
           public decimal? OfferPrice {get;set;}

           /// <summary>
           /// Desc:产品单位
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductUnitCode")]
           public string ProductUnitCode {get;set;}

           /// <summary>
           /// Desc:价格币种
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Currency")]
           public string Currency {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OfferLink")]
           public string OfferLink {get;set;}

           /// <summary>
           /// Desc:
           /// Default:0
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsDel")]
           public bool? IsDel {get;set;}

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
           /// Desc:最后修改人
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           /// <summary>
           /// Desc:修改日期
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}
    }
}
