/*
 * Maps a ShipRulesChannel row: an identity ID, an int RulesID, a Channel string and an Exclude
 * flag, which a new instance leaves false.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应销售平台
/// </summary>
[SugarTable("ShipRulesChannel")]
public partial class ShipRulesChannel
{
	public ShipRulesChannel()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	/// <summary>
	/// Channel is non-nullable in type, but the empty constructor sets nothing, so it holds null
	/// until assigned.
	/// </summary>
	[SugarColumn(ColumnName = "Channel")]
	public string Channel { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }
}
