using System;
using SqlSugar;


namespace QUASATOR.Model
{
	/// <summary>
	/// eBayScheduled_VariationLMS:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[SugarTable("eBayScheduled_VariationLMS")]
	public class EbayscheduledVariationlms
	{
		   /// <summary>
		   /// Each instance maps to one row of eBayScheduled_VariationLMS. It has the same shape as
		   /// EbayscheduledVariation, but its key is SKU plus LMSTaskID, and it has no UPC, EAN or
		   /// ISBN columns. Copying a row between the two classes therefore needs TaskID mapped to
		   /// LMSTaskID and those three codes dropped. Both key columns must be set by the caller,
		   /// and each SKU may appear only once per LMSTaskID.
		   /// </summary>
		   public EbayscheduledVariationlms()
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
			[SugarColumn( ColumnName = "LMSTaskID",IsPrimaryKey = true)]
		   public int LMSTaskID {get;set;}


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


	}
}
