/*
 * Maps rows of the FBASuperReplenishSaleForecastFileRecord table to objects via SqlSugar,
 * recording a file path and name per seller together with a status, a week count, and who entered
 * and checked the record and when.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReplenishSaleForecastFileRecord")]
	public class FBASuperReplenishSaleForecastFileRecord
	{
		   public FBASuperReplenishSaleForecastFileRecord(){


		   }
           /// <summary>
           /// The key property is spelled Id here, not ID as in the other classes; it is still an
           /// identity column filled by the database.
           /// </summary>
           [SugarColumn(ColumnName="Id",IsPrimaryKey=true,IsIdentity=true)]
           public int Id {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="FilePath")]
           public string FilePath {get;set;}

           [SugarColumn(ColumnName="FileName")]
           public string FileName {get;set;}

           /// <summary>
           /// Status and Weeks are int?, so either may be null.
           /// </summary>
           [SugarColumn(ColumnName="Status")]
           public int? Status {get;set;}

           [SugarColumn(ColumnName="Weeks")]
           public int? Weeks {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// The input and check dates are both DateTime?, so a record can exist before it has
           /// been checked.
           /// </summary>
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="CheckUserID")]
           public string CheckUserID {get;set;}

           [SugarColumn(ColumnName="CheckDate")]
           public DateTime? CheckDate {get;set;}

           [SugarColumn(ColumnName="Notes")]
           public string Notes {get;set;}

	}
}
