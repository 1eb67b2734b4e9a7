/*
 * Maps a ShipRulesShoppingMethod row: an identity ID, an int RulesID, a ShippingService string and
 * an Exclude flag, which a new instance leaves false.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则对应运输方式
/// </summary>
[SugarTable("ShipRulesShoppingMethod")]
public partial class ShipRulesShoppingMethod
{
	public ShipRulesShoppingMethod()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "ShippingService")]
	public string ShippingService { get; set; }

	[SugarColumn(ColumnName = "Exclude")]
	public bool Exclude { get; set; }
}
