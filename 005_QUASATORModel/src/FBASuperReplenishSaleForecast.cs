/*
 * Maps rows of the FBASuperReplenishSaleForecast table to objects via SqlSugar. Each row holds a
 * seller SKU with its product identifiers, a set of nullable period lengths, and sales volumes for
 * four earlier weeks. A ParentId column of the same name appears in
 * FBASuperReplenishSaleForecastDetail.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("FBASuperReplenishSaleForecast")]
	public class FBASuperReplenishSaleForecast
	{
		   public FBASuperReplenishSaleForecast(){


		   }
           /// <summary>
           /// Identity primary key, so its value is produced by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// Nullable, so a row can be stored with no ParentId value at all.
           /// </summary>
           [SugarColumn(ColumnName="ParentId")]
           public int? ParentId {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="SellerSKU")]
           public string SellerSKU {get;set;}

           [SugarColumn(ColumnName="ProductImportance")]
           public string ProductImportance {get;set;}

           [SugarColumn(ColumnName="ShippingMethod")]
           public string ShippingMethod {get;set;}

           /// <summary>
           /// Each period field is an int? on its own, so any of them may be empty independently of
           /// the others; code summing them must deal with null.
           /// </summary>
           [SugarColumn(ColumnName="TransportPeriod")]
           public int? TransportPeriod {get;set;}

           [SugarColumn(ColumnName="WarehousePeriod")]
           public int? WarehousePeriod {get;set;}

           [SugarColumn(ColumnName="PurchasePeriod")]
           public int? PurchasePeriod {get;set;}

           [SugarColumn(ColumnName="SafetyStockPeriod")]
           public int? SafetyStockPeriod {get;set;}

           [SugarColumn(ColumnName="DeliveryPrePeriod")]
           public int? DeliveryPrePeriod {get;set;}

           [SugarColumn(ColumnName="PurchasePrePeriod")]
           public int? PurchasePrePeriod {get;set;}

           /// <summary>
           /// PurchaseWeekNumber is likewise an int? and may be null.
           /// </summary>
           [SugarColumn(ColumnName="PurchaseWeekNumber")]
           public int? PurchaseWeekNumber {get;set;}

           [SugarColumn(ColumnName="FNSKU")]
           public string FNSKU {get;set;}

           [SugarColumn(ColumnName="ASIN")]
           public string ASIN {get;set;}

           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           [SugarColumn(ColumnName="ProductName")]
           public string ProductName {get;set;}

           /// <summary>
           /// Four separate nullable counts, one per earlier week, rather than a list; adding a
           /// fifth week would need another property and column.
           /// </summary>
           [SugarColumn(ColumnName="OneWeekBeforeSalesVolume")]
           public int? OneWeekBeforeSalesVolume {get;set;}

           [SugarColumn(ColumnName="TwoWeekBeforeSalesVolume")]
           public int? TwoWeekBeforeSalesVolume {get;set;}

           [SugarColumn(ColumnName="ThreeWeekBeforeSalesVolume")]
           public int? ThreeWeekBeforeSalesVolume {get;set;}

           [SugarColumn(ColumnName="FourWeekBeforeSalesVolume")]
           public int? FourWeekBeforeSalesVolume {get;set;}

           /// <summary>
           /// Flagged is stored as a string, not a bool, so its values are whatever text the column
           /// holds.
           /// </summary>
           [SugarColumn(ColumnName="Flagged")]
           public string Flagged {get;set;}

	}
}
