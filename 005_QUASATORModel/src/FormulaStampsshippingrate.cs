/*
 * Maps rows of the Formula_StampsShippingRate table via SqlSugar: a formula type, a weight range,
 * a shipping fee and a destination country.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("Formula_StampsShippingRate")]
	public class FormulaStampsshippingrate
	{
		   public FormulaStampsshippingrate(){


		   }
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// The column Formula_Type maps to the property FormulaType.
           /// </summary>
           [SugarColumn(ColumnName="Formula_Type")]
           public string FormulaType {get;set;}

           /// <summary>
           /// WeightStart and WeightEnd are both decimal?, so either end of a range may be left
           /// empty.
           /// </summary>
           [SugarColumn(ColumnName="WeightStart")]
           public decimal? WeightStart {get;set;}

           [SugarColumn(ColumnName="WeightEnd")]
           public decimal? WeightEnd {get;set;}

           [SugarColumn(ColumnName="Shippingfee")]
           public decimal? Shippingfee {get;set;}

           [SugarColumn(ColumnName="DestCountry")]
           public string DestCountry {get;set;}

	}
}
