/*
 * Maps rows of the Flag table to objects via SqlSugar, giving each flag a name, a background
 * colour string, a type and update audit fields.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("Flag")]
	public class Flag
	{
		   public Flag(){


		   }
           [SugarColumn(ColumnName="FlagName")]
           public string FlagName {get;set;}

           /// <summary>
           /// FlagCode is the primary key and has no IsIdentity, so callers choose the code
           /// themselves.
           /// </summary>
           [SugarColumn(ColumnName="FlagCode",IsPrimaryKey=true)]
           public int FlagCode {get;set;}

           [SugarColumn(ColumnName="bgColor")]
           public string BgColor {get;set;}

           [SugarColumn(ColumnName="FlagType")]
           public string FlagType {get;set;}

           [SugarColumn(ColumnName="Updater")]
           public string Updater {get;set;}

           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

	}
}
