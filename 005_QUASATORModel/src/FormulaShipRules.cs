using System;
using SqlSugar;

namespace QUASATOR.Model
{

	/// <summary>
	/// Holds shipping rules chosen by weight and item cost ranges, with Priority setting their
	/// order.
	/// </summary>
	[SugarTable("FormulaShipRules")]
	public class FormulaShipRules
	{
		   public FormulaShipRules(){


		   }
           [SugarColumn(ColumnName="RulesID",IsPrimaryKey=true,IsIdentity=true)]
           public int RulesID {get;set;}

           /// <summary>
           /// Desc:优先级
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName="Priority")]
           public int Priority {get;set;}

           /// <summary>
           /// Desc:条件--重量限制
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="WeightStart")]
           public decimal? WeightStart {get;set;}

           /// <summary>
           /// Desc:条件--重量限制
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="WeightEnd")]
           public decimal? WeightEnd {get;set;}

           /// <summary>
           /// Desc:条件--商品成本（￥）限制
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ItemCostStart")]
           public decimal? ItemCostStart {get;set;}

           /// <summary>
           /// Desc:条件--商品成本（￥）限制
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ItemCostEnd")]
           public decimal? ItemCostEnd {get;set;}

           /// <summary>
           /// Desc:动作--承运商
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="Carrier")]
           public string Carrier {get;set;}

           /// <summary>
           /// Desc:动作--发货方式
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ShippingMethod")]
           public string ShippingMethod {get;set;}

           /// <summary>
           /// Desc:备注
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

           /// <summary>
           /// Desc:是否生效
           /// Default:
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

	}
}
