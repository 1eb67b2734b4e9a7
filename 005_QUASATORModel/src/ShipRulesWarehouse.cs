/*
 * Maps a ShipRulesWarehouse row: an identity ID, an int RulesID, a StoreID string and an Exclude
 * flag, which a new instance leaves false.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应仓库
/// </summary>
[SugarTable("ShipRulesWarehouse")]
public partial class ShipRulesWarehouse
{
	public ShipRulesWarehouse()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "StoreID")]
	public string StoreID { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }
}
