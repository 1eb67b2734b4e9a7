/*
 * Maps rows of the Formula_SalePrice table to objects via SqlSugar. Each row stores a product's
 * dimensions, volume and weight, cost, commission and postage figures, and ten separate sale
 * prices under a formula name and listing currency.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	/// <summary>
	/// The table name contains an underscore that the class name does not, so SugarTable names it
	/// explicitly.
	/// </summary>
	[SugarTable("Formula_SalePrice")]
	public class FormulaSaleprice
	{
		   public FormulaSaleprice(){


		   }
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="FormulaName")]
           public string FormulaName {get;set;}

           [SugarColumn(ColumnName="ListingCurrency")]
           public string ListingCurrency {get;set;}

           [SugarColumn(ColumnName="CurrencyExchangeRate")]
           public decimal? CurrencyExchangeRate {get;set;}

           [SugarColumn(ColumnName="ProductCode")]
           public string ProductCode {get;set;}

           /// <summary>
           /// Length, Width, Height, Volume and Weight are each independent decimal? values; none
           /// is derived from another here.
           /// </summary>
           [SugarColumn(ColumnName="Length")]
           public decimal? Length {get;set;}

           [SugarColumn(ColumnName="Width")]
           public decimal? Width {get;set;}

           [SugarColumn(ColumnName="Height")]
           public decimal? Height {get;set;}

           [SugarColumn(ColumnName="Volume")]
           public decimal? Volume {get;set;}

           [SugarColumn(ColumnName="Weight")]
           public decimal? Weight {get;set;}

           /// <summary>
           /// Property names drop the underscores and change casing from the column names
           /// (ItemCost_RMB becomes ItemcostRmb), so renaming a property requires keeping its
           /// ColumnName unchanged.
           /// </summary>
           [SugarColumn(ColumnName="ItemCost_RMB")]
           public decimal? ItemcostRmb {get;set;}

           [SugarColumn(ColumnName="Commission")]
           public decimal? Commission {get;set;}

           [SugarColumn(ColumnName="TotalPostage_RMB")]
           public decimal? TotalpostageRmb {get;set;}

           [SugarColumn(ColumnName="TotalCost_RMB")]
           public decimal? TotalcostRmb {get;set;}

           /// <summary>
           /// Ten fixed properties map SalePrice_1 through SalePrice_10; any extra price level
           /// would need both a new column and a new property.
           /// </summary>
           [SugarColumn(ColumnName="SalePrice_1")]
           public decimal? Saleprice1 {get;set;}

           [SugarColumn(ColumnName="SalePrice_2")]
           public decimal? Saleprice2 {get;set;}

           [SugarColumn(ColumnName="SalePrice_3")]
           public decimal? Saleprice3 {get;set;}

           [SugarColumn(ColumnName="SalePrice_4")]
           public decimal? Saleprice4 {get;set;}

           [SugarColumn(ColumnName="SalePrice_5")]
           public decimal? Saleprice5 {get;set;}

           [SugarColumn(ColumnName="SalePrice_6")]
           public decimal? Saleprice6 {get;set;}

           [SugarColumn(ColumnName="SalePrice_7")]
           public decimal? Saleprice7 {get;set;}

           [SugarColumn(ColumnName="SalePrice_8")]
           public decimal? Saleprice8 {get;set;}

           [SugarColumn(ColumnName="SalePrice_9")]
           public decimal? Saleprice9 {get;set;}

           [SugarColumn(ColumnName="SalePrice_10")]
           public decimal? Saleprice10 {get;set;}

           /// <summary>
           /// The column is named note in lower case, while the property is Note.
           /// </summary>
           [SugarColumn(ColumnName="note")]
           public string Note {get;set;}

           /// <summary>
           /// Nullable, so a row may have no update time recorded.
           /// </summary>
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

	}
}
