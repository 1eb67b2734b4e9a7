/*
 * Maps rows of the FBASuperReplenishSaleForecastDetail table via SqlSugar, each holding a nullable
 * ParentId, a year and week pair and a quantity.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("FBASuperReplenishSaleForecastDetail")]
	public class FBASuperReplenishSaleForecastDetail
	{
		   public FBASuperReplenishSaleForecastDetail(){


		   }
           /// <summary>
           /// Identity primary key generated by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="ParentId")]
           public int? ParentId {get;set;}

           [SugarColumn(ColumnName="Year")]
           public int? Year {get;set;}

           [SugarColumn(ColumnName="Week")]
           public int? Week {get;set;}

           [SugarColumn(ColumnName="Quantity")]
           public int? Quantity {get;set;}

	}
}
