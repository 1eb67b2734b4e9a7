/*
 * Maps one ShipRules row through SqlSugar: RulesID is an identity key the database assigns, and
 * the other columns hold a priority, optional weight and value bounds, a shipping-fee flag, a
 * carrier, a name and remarks.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则
/// </summary>
[SugarTable("ShipRules")]
public partial class ShipRules
{
	public ShipRules()
	{
	}

	[SugarColumn(ColumnName = "RulesID", IsPrimaryKey = true,  IsIdentity = true)]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "Priority")]
	public int Priority { get; set; }

	/// <summary>
	/// The weight bounds here and the value bounds below are independent nullable decimals; the
	/// class does not check that a start is at most its end.
	/// </summary>
	[SugarColumn(ColumnName = "WeightStart")]
	public decimal? WeightStart { get; set; }

	[SugarColumn(ColumnName = "WeightEnd")]
	public decimal? WeightEnd { get; set; }

	[SugarColumn(ColumnName = "ValueStart")]
	public decimal? ValueStart { get; set; }

	[SugarColumn(ColumnName = "ValueEnd")]
	public decimal? ValueEnd { get; set; }

	[SugarColumn(ColumnName = "CheckShippingFee")]
	public bool CheckShippingFee { get; set; }

	[SugarColumn(ColumnName = "Carrier")]
	public string? Carrier { get; set; }

	[SugarColumn(ColumnName = "Remark")]
	public string? Remark { get; set; }

	[SugarColumn(ColumnName = "IsValid")]
	public string? IsValid { get; set; }

	[SugarColumn(ColumnName = "RulesName")]
	public string? RulesName { get; set; }
}
