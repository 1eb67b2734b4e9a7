/*
 * Maps rows of the Formula_Config table to objects via SqlSugar, holding a formula type and name,
 * a procedure name, currency data, commission and fee amounts, and a validity flag.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// The table name has an underscore that the class name lacks, so SugarTable supplies it
	/// explicitly.
	/// </summary>
	[SugarTable("Formula_Config")]
	public class FormulaConfig
	{
		   public FormulaConfig(){


		   }
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="FormulaType")]
           public string FormulaType {get;set;}

           [SugarColumn(ColumnName="FormulaName")]
           public string FormulaName {get;set;}

           [SugarColumn(ColumnName="ProcedureName")]
           public string ProcedureName {get;set;}

           [SugarColumn(ColumnName="ListingCurrency")]
           public string ListingCurrency {get;set;}

           /// <summary>
           /// Money and rate fields are decimal? so they keep exact decimal values and can also be
           /// null.
           /// </summary>
           [SugarColumn(ColumnName="CurrencyExchangeRate")]
           public decimal? CurrencyExchangeRate {get;set;}

           [SugarColumn(ColumnName="Commission")]
           public decimal? Commission {get;set;}

           [SugarColumn(ColumnName="AdditionalFee")]
           public decimal? AdditionalFee {get;set;}

           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

	}
}
