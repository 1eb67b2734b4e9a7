/*
 * Maps rows of the FBASuperReplenishQtyWeekPlan table to objects via SqlSugar. Its properties
 * match FBASuperReplenishQtyWeekOriginPlan plus a ShipType string, and its ID is likewise not
 * generated by the database.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReplenishQtyWeekPlan")]
	public class FBASuperReplenishQtyWeekPlan
	{
		   public FBASuperReplenishQtyWeekPlan(){


		   }
           /// <summary>
           /// Primary key without IsIdentity, so the caller has to set a value before inserting;
           /// the default is 0.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="MerchantSKU")]
           public string MerchantSKU {get;set;}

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
           /// TaskID, Type and RM are non-nullable ints, so each is 0 unless assigned.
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

           /// <summary>
           /// ShipType is the one column here that the two Origin classes lack; code copying
           /// between them must leave it unset or fill it separately.
           /// </summary>
           [SugarColumn(ColumnName="ShipType")]
           public string ShipType {get;set;}

           [SugarColumn(ColumnName="FBAOnRoadQtyWorking")]
           public int? FBAOnRoadQtyWorking {get;set;}

           [SugarColumn(ColumnName="FBAStoreQtyStart")]
           public int? FBAStoreQtyStart {get;set;}

           [SugarColumn(ColumnName="ShipQtyPlan")]
           public int? ShipQtyPlan {get;set;}

	}
}
