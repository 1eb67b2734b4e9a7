/*
 * Maps a ShipRulesSeller row: an identity ID, an int RulesID, an optional SellerID string and an
 * Exclude flag, which a new instance leaves false.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应销售帐号
/// </summary>
[SugarTable("ShipRulesSeller")]
public partial class ShipRulesSeller
{
	public ShipRulesSeller()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "SellerID")]
	public string? SellerID { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }
}
