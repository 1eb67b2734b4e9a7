/*
 * Maps rows of the FBASuperReplenishSaleForecastWeek table to objects via SqlSugar: one quantity
 * per seller SKU, year and week, together with who checked it and when.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReplenishSaleForecastWeek")]
	public class FBASuperReplenishSaleForecastWeek
	{
		   public FBASuperReplenishSaleForecastWeek(){


		   }
           /// <summary>
           /// Identity primary key, generated by the database when a row is inserted.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="SellerSKU")]
           public string SellerSKU {get;set;}

           [SugarColumn(ColumnName="Year")]
           public int? Year {get;set;}

           [SugarColumn(ColumnName="Week")]
           public int? Week {get;set;}

           [SugarColumn(ColumnName="Quantity")]
           public int? Quantity {get;set;}

           [SugarColumn(ColumnName="CheckUserID")]
           public string CheckUserID {get;set;}

           [SugarColumn(ColumnName="CheckDate")]
           public DateTime? CheckDate {get;set;}

	}
}
