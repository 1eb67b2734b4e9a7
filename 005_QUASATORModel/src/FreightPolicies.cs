/*
 * Maps rows of the FreightPolicies table to objects via SqlSugar. Each row ties a standard ID and
 * shipping method ID to an area and a weight-based price band: a start weight and price,
 * additional and continued-weight costs, an end point and a remark.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{

	[SugarTable("FreightPolicies")]
	public class FreightPolicies
	{
		   public FreightPolicies(){


		   }
           /// <summary>
           /// Identity primary key generated by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
           public int ID {get;set;}

           /// <summary>
           /// StandardID and ShippingMethodID are non-nullable ints, so an object that never sets
           /// them holds 0 and that 0 is written on insert.
           /// </summary>
           [SugarColumn(ColumnName="StandardID")]
           public int StandardID {get;set;}

           [SugarColumn(ColumnName="ShippingMethodID")]
           public int ShippingMethodID {get;set;}

           /// <summary>
           /// Area is free text with no length or format limit imposed here.
           /// </summary>
           [SugarColumn(ColumnName="Area")]
           public string Area {get;set;}

           /// <summary>
           /// Desc:重量/起点(kg)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="WeightStart")]
           public decimal? WeightStart {get;set;}

           /// <summary>
           /// Desc:起点价格(￥)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="StartingPrice")]
           public decimal? StartingPrice {get;set;}

           /// <summary>
           /// Desc:价格/续重（kg）(￥)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="AdditionalCost")]
           public decimal? AdditionalCost {get;set;}

           /// <summary>
           /// Desc:续重/续重(kg)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ContinuedHeavy")]
           public decimal? ContinuedHeavy {get;set;}

           /// <summary>
           /// Desc:续重价格(￥)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ContinuedHeavyPrice")]
           public decimal? ContinuedHeavyPrice {get;set;}

           /// <summary>
           /// Desc:终点/重量(kg)
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="EndPoint")]
           public decimal? EndPoint {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

	}
}
