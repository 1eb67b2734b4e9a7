using System;
using SqlSugar;
namespace QUASATOR.Model
{
	///<summary>
	///产品上传商品属性
	///</summary>
	[SugarTable("AliExpress_Add_New_Product_Propertys")]
	public partial class AliexpressAddNewProductPropertys
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. Each row stores one
		   /// attribute name and value pair for a product in a task. Rows are grouped by TaskID and
		   /// ProductID, both stored as strings. The ID values are kept as strings too, so
		   /// comparisons against numeric IDs need an explicit conversion.
		   /// </summary>
		   public AliexpressAddNewProductPropertys(){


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
		   /// Desc:属性名ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AttrNameId")]
		   public string AttrNameId {get;set;}

		   /// <summary>
		   /// Desc:属性名称
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AttrName")]
		   public string AttrName {get;set;}

		   /// <summary>
		   /// Desc:属性值ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AttrValueId")]
		   public string AttrValueId {get;set;}

		   /// <summary>
		   /// Desc:属性值
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AttrValue")]
		   public string AttrValue {get;set;}

	}
}
