/*
 * Maps rows of the FBASuperReplenishQtyWeekOriginPlan table to objects via SqlSugar with exactly
 * the properties of FBASuperReplenishQtyWeekOrigin, so values can be moved between the two name
 * for name. The key attribute is the only difference between them.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FBASuperReplenishQtyWeekOriginPlan")]
	public class FBASuperReplenishQtyWeekOriginPlan
	{
		   public FBASuperReplenishQtyWeekOriginPlan(){


		   }
           /// <summary>
           /// Primary key without IsIdentity, so the database does not generate it and the object's
           /// own value is written on insert; left unset it is 0.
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
           /// TaskID, Type and RM are non-nullable ints and default to 0 when not assigned.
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
           /// These three quantities are int? like the others, so an unknown amount (null) stays
           /// distinct from a zero amount.
           /// </summary>
           [SugarColumn(ColumnName="FBAOnRoadQtyWorking")]
           public int? FBAOnRoadQtyWorking {get;set;}

           [SugarColumn(ColumnName="FBAStoreQtyStart")]
           public int? FBAStoreQtyStart {get;set;}

           [SugarColumn(ColumnName="ShipQtyPlan")]
           public int? ShipQtyPlan {get;set;}

	}
}
