/*
 * Maps a ShipRulesSKU row: an identity ID, an int RulesID, an optional ProductCode and an Exclude
 * flag, which a new instance leaves false.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应商品
/// </summary>
[SugarTable("ShipRulesSKU")]
public partial class ShipRulesSKU
{
	public ShipRulesSKU()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "ProductCode")]
	public string? ProductCode { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }
}
