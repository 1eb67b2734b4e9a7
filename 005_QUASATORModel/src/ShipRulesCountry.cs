/*
 * Maps a ShipRulesCountry row: an identity ID, an int RulesID, a Country string, an Exclude flag,
 * and optional ShipState and RuleType text. A new instance holds 0, false and null in these until
 * assigned.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应目的地
/// </summary>
[SugarTable("ShipRulesCountry")]
public partial class ShipRulesCountry
{
	public ShipRulesCountry()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "Country")]
	public string? Country { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }

	[SugarColumn(ColumnName = "ShipState")]
	public string? ShipState { get; set; }

	[SugarColumn(ColumnName = "RuleType")]
	public string? RuleType { get; set; }
}
