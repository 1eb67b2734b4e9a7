using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///产品上传SKU
	///</summary>
	[SugarTable("AliExpress_Add_New_Product_SKU")]
	public partial class AliexpressAddNewProductSku
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. Each row is one SKU, keyed
		   /// to its task and product through the TaskID and ProductID strings. A SKU carries up to
		   /// three property levels. Each level is a PropertyId, PropertyValueId and
		   /// PropertyValueDefinitionName triple, and unused levels stay null. Consumers should
		   /// check each level for null before using it. They should not assume all three levels
		   /// are filled. SkuStock is a nullable flag for whether the SKU is in stock. IpmSkuStock
		   /// holds the numeric stock count, which is nullable as well. SkuId starts as null and
		   /// may stay null, for example before the SKU is known to the marketplace.
		   /// </summary>
		   public AliexpressAddNewProductSku(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:对应任务Log表--AddNewProduct_TaskID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TaskID")]
		   public string TaskID {get;set;}

		   /// <summary>
		   /// Desc:对应AddNewProduct_productId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ProductID")]
		   public string ProductID {get;set;}

		   /// <summary>
		   /// Desc:SKU产品单价
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SkuPrice")]
		   public decimal? SkuPrice {get;set;}

		   /// <summary>
		   /// Desc:SKU编码
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SkuCode")]
		   public string SkuCode {get;set;}

		   /// <summary>
		   /// Desc:是否有无货SKU
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SkuStock")]
		   public bool? SkuStock {get;set;}

		   /// <summary>
		   /// Desc:一级属性AttrNameId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyId1")]
		   public string PropertyId1 {get;set;}

		   /// <summary>
		   /// Desc:一级属性AttrValueId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueId1")]
		   public string PropertyValueId1 {get;set;}

		   /// <summary>
		   /// Desc:一级属性值
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueDefinitionName1")]
		   public string PropertyValueDefinitionName1 {get;set;}

		   /// <summary>
		   /// Desc:二级属性AttrNameId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyId2")]
		   public string PropertyId2 {get;set;}

		   /// <summary>
		   /// Desc:二级属性AttrValueId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueId2")]
		   public string PropertyValueId2 {get;set;}

		   /// <summary>
		   /// Desc:二级属性值
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueDefinitionName2")]
		   public string PropertyValueDefinitionName2 {get;set;}

		   /// <summary>
		   /// Desc:三级属性AttrNameId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyId3")]
		   public string PropertyId3 {get;set;}

		   /// <summary>
		   /// Desc:三级属性AttrValueId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueId3")]
		   public string PropertyValueId3 {get;set;}

		   /// <summary>
		   /// Desc:三级属性值
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PropertyValueDefinitionName3")]
		   public string PropertyValueDefinitionName3 {get;set;}

		   /// <summary>
		   /// Desc:输入日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputDate")]
		   public DateTime? InputDate {get;set;}

		   /// <summary>
		   /// Desc:输入人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputUserID")]
		   public string InputUserID {get;set;}

		   /// <summary>
		   /// Desc:修改日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="UpdateDate")]
		   public DateTime? UpdateDate {get;set;}

		   /// <summary>
		   /// Desc:修改人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="UpdateUserID")]
		   public string UpdateUserID {get;set;}

		   /// <summary>
		   /// Desc:SkuId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SkuId")]
		   public string SkuId {get;set;}

		   /// <summary>
		   /// Desc:无限零售商品库存
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ipmSkuStock")]
		   public int? IpmSkuStock {get;set;}

		   /// <summary>
		   /// Desc:SKU商品属性图片
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ImageURL")]
		   public string ImageURL {get;set;}

	}
}
