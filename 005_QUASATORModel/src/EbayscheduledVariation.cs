using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// eBayScheduled_Variation:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[SugarTable("eBayScheduled_Variation")]
	public class EbayscheduledVariation
	{
		   /// <summary>
		   /// Each instance maps to one row of eBayScheduled_Variation, one per SKU of a
		   /// multi-variation listing. The primary key is the pair SKU plus TaskID, so one SKU may
		   /// appear under many tasks, but only once per task. Writing the same pair again hits the
		   /// same row or a key conflict. Neither key column is an identity, so the caller must set
		   /// both before insert. A null or empty SKU has nothing in this class to stop it. Up to
		   /// three name and value pairs describe a variation, and each value sits in the column
		   /// with the same number as its name. The value columns are spelled VariatoinValue in
		   /// both the property and the column, and code must use that spelling. QuantityAvailable
		   /// and StartPrice are nullable, so an unset stock or price reads as null, not zero.
		   /// </summary>
		   public EbayscheduledVariation()
		   {}


		   /// <summary>
			/// Desc:EBAY上ITEMID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ItemID")]
        public string ItemID {get;set;}


		   /// <summary>
			/// Desc:SKU
			/// Default:
			/// Nullable:False
			/// </summary>
			[SugarColumn( ColumnName = "SKU",IsPrimaryKey = true)]
		   public string SKU {get;set;}


		   /// <summary>
			/// Desc:任务ID
			/// Default:
			/// Nullable:False
			/// </summary>
			[SugarColumn( ColumnName = "TaskID",IsPrimaryKey = true)]
		   public int TaskID {get;set;}


		   /// <summary>
			/// Desc:标题
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ItemTitle")]
		  public string ItemTitle {get;set;}


		  /// <summary>
			/// Desc:组合属性图片
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ExternalPictureURL")]
		  public string ExternalPictureURL {get;set;}


		  /// <summary>
			/// Desc:组合属性可售数量
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "QuantityAvailable")]
		  public int? QuantityAvailable {get;set;}


		  /// <summary>
			/// Desc:组合产品价格
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StartPrice")]
		  public decimal? StartPrice {get;set;}


		  /// <summary>
			/// Desc:属性名称1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariationName1")]
		  public string VariationName1 {get;set;}


		  /// <summary>
			/// Desc:属性值1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariatoinValue1")]
		  public string VariatoinValue1 {get;set;}


		  /// <summary>
			/// Desc:属性名称2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariationName2")]
		  public string VariationName2 {get;set;}


		  /// <summary>
			/// Desc:属性值2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariatoinValue2")]
		  public string VariatoinValue2 {get;set;}


		  /// <summary>
			/// Desc:属性名称3
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariationName3")]
		  public string VariationName3 {get;set;}


		  /// <summary>
			/// Desc:属性值3
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "VariatoinValue3")]
		  public string VariatoinValue3 {get;set;}


		  /// <summary>
			/// Desc:添加时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "AddDate")]
		  public DateTime? AddDate {get;set;}


		  /// <summary>
			/// Desc:更新人
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Updater")]
		  public string Updater {get;set;}


		  /// <summary>
			/// Desc:更新时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "UpdateTime")]
		  public DateTime? UpdateTime {get;set;}

		  /// <summary>
			/// Desc:upc
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "UPC")]
		  public string UPC {get;set;}

		   /// <summary>
			/// Desc:EAN
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "EAN")]
		  public string EAN {get;set;}

		  /// <summary>
			/// Desc:ISBN
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ISBN")]
		  public string ISBN {get;set;}


	}
}
