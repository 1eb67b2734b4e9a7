using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    /// 产品
    ///</summary>
    [SugarTable("Product_Mirrow")]
    public   class ProductMirrow
    {
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:子SKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           /// <summary>
           /// Desc:中文名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CName")]
           public string CName {get;set;}

           /// <summary>
           /// Desc:英文名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EName")]
           public string EName {get;set;}

           /// <summary>
           /// Desc:品类编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DeptCode")]
           public string DeptCode {get;set;}

           /// <summary>
           /// Desc:ABC分类编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ABCCode")]
           public string ABCCode {get;set;}

           /// <summary>
           /// Desc:品名编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductTypeCode")]
           public string ProductTypeCode {get;set;}

           /// <summary>
           /// Desc:产品规格
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Specs")]
           public string Specs {get;set;}

           /// <summary>
           /// Desc:客户产品编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CustomerProdCode")]
           public string CustomerProdCode {get;set;}

           /// <summary>
           /// Desc:客户ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CustomerID")]
           public string CustomerID {get;set;}

           /// <summary>
           /// Desc:条码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BarCode")]
           public string BarCode {get;set;}

           /// <summary>
           /// Desc:销售价格
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StandardPrice")]
           public decimal? StandardPrice {get;set;}

           /// <summary>
           /// Desc:首次采购成本 存采购
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BuyPrice")]
           public decimal? BuyPrice {get;set;}

           /// <summary>
           /// Desc:采购USD
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BuyPriceUSD")]
           public decimal? BuyPriceUSD {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellPrice")]
           public decimal? SellPrice {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           /// <summary>
           /// Desc:仓储单位编码
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UnitCode")]
           public string UnitCode {get;set;}

           /// <summary>
           /// Desc:产品单位
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProductUnitCode")]
           public string ProductUnitCode {get;set;}

           /// <summary>
           /// Desc:产品规格
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Specification")]
           public string Specification {get;set;}

           /// <summary>
           /// Desc:特殊尺寸
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SpecialDimension")]
           public string SpecialDimension {get;set;}

           /// <summary>
           /// Desc:采购价格RMB
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PurchasePriceRMB")]
           public decimal? PurchasePriceRMB {get;set;}

           /// <summary>
           /// Desc:采购美元价
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PurchasePriceUSD")]
           public decimal? PurchasePriceUSD {get;set;}

           /// <summary>
           /// Desc:父产品
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ParentRecordID")]
           public string ParentRecordID {get;set;}

           /// <summary>
           /// Desc:仓库代码
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="StoreID")]
           public string StoreID {get;set;}
    }
}
