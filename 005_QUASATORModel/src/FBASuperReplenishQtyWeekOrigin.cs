/*
 * Maps rows of the FBASuperReplenishQtyWeekOrigin table to objects via SqlSugar, each row pairing
 * a seller and merchant SKU with a year and week and several nullable quantity counts.
 * FBASuperReplenishQtyWeekOriginPlan carries the same properties.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReplenishQtyWeekOrigin")]
	public class FBASuperReplenishQtyWeekOrigin
	{
		   public FBASuperReplenishQtyWeekOrigin(){


		   }
           /// <summary>
           /// Identity primary key, assigned by the database on insert, unlike the same-named key
           /// in the OriginPlan class, which is not marked as identity.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="MerchantSKU")]
           public string MerchantSKU {get;set;}

           /// <summary>
           /// Year and Week are separate nullable ints, so a row can be stored with either one left
           /// empty.
           /// </summary>
           [SugarColumn(ColumnName="Year")]
           public int? Year {get;set;}

           [SugarColumn(ColumnName="Week")]
           public int? Week {get;set;}

           [SugarColumn(ColumnName="ForecastQty")]
           public int? ForecastQty {get;set;}

           [SugarColumn(ColumnName="FBAStoreQty")]
           public int? FBAStoreQty {get;set;}

           [SugarColumn(ColumnName="ReqQty")]
           public int? ReqQty {get;set;}

           [SugarColumn(ColumnName="FBAOnRoadQty")]
           public int? FBAOnRoadQty {get;set;}

           [SugarColumn(ColumnName="ShipQty")]
           public int? ShipQty {get;set;}

           /// <summary>
           /// TaskID, Type and RM are plain ints rather than int?, so an object built without
           /// setting them holds 0, never null.
           /// </summary>
           [SugarColumn(ColumnName="TaskID")]
           public int TaskID {get;set;}

           [SugarColumn(ColumnName="Type")]
           public int Type {get;set;}

           [SugarColumn(ColumnName="RM")]
           public int RM {get;set;}

           [SugarColumn(ColumnName="UpdateUser")]
           public string UpdateUser {get;set;}

           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           [SugarColumn(ColumnName="FBAOnRoadQtyWorking")]
           public int? FBAOnRoadQtyWorking {get;set;}

           [SugarColumn(ColumnName="FBAStoreQtyStart")]
           public int? FBAStoreQtyStart {get;set;}

           [SugarColumn(ColumnName="ShipQtyPlan")]
           public int? ShipQtyPlan {get;set;}

	}
}
