/*
 * Maps rows of the FBATempPlan table to objects via SqlSugar, tying a shipment ID and seller to an
 * input date, an input user, a nullable status and a remark.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBATempPlan")]
	public class FBATempPlan
	{
		   public FBATempPlan(){


		   }
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="ShipmentID")]
           public string ShipmentID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// InputDate is a non-nullable DateTime, so an object that never sets it holds
           /// DateTime.MinValue rather than null.
           /// </summary>
           [SugarColumn(ColumnName="InputDate")]
           public DateTime InputDate {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="Status")]
           public int? Status {get;set;}

           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

	}
}
