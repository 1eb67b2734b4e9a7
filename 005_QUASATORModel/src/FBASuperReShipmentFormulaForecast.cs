/*
 * Maps rows of the FBASuperReShipmentFormulaForecast table to objects through SqlSugar attributes,
 * binding each property to the column named in its attribute; the class only holds data and has no
 * logic of its own.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReShipmentFormulaForecast")]
	public class FBASuperReShipmentFormulaForecast
	{
		   public FBASuperReShipmentFormulaForecast(){


		   }
           /// <summary>
           /// Identity primary key, so the database supplies the value when a row is inserted
           /// rather than the object.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="FormulaName")]
           public string FormulaName {get;set;}

           [SugarColumn(ColumnName="FormulaCode")]
           public string FormulaCode {get;set;}

           [SugarColumn(ColumnName="Formula")]
           public string Formula {get;set;}

           [SugarColumn(ColumnName="FormulaSql")]
           public string FormulaSql {get;set;}

           [SugarColumn(ColumnName="Updater")]
           public string Updater {get;set;}

           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

	}
}
