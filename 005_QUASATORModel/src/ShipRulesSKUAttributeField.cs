/*
 * Maps a ShipRulesSKUAttributeField row: an identity ID, SKUField and SKUFieldType text, and an
 * optional AttributeName. Unlike the other ShipRules classes here, it has no RulesID column.
 */
using SqlSugar;

namespace QUASATOR.Model;

/// <summary>
///运输方式规则商品属性
/// </summary>
[SugarTable("ShipRulesSKUAttributeField")]
public partial class ShipRulesSKUAttributeField
{
	public ShipRulesSKUAttributeField()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "SKUField")]
	public string SKUField { get; set; }

	[SugarColumn(ColumnName = "SKUFieldType")]
	public string SKUFieldType { get; set; }

	[SugarColumn(ColumnName = "AttributeName")]
	public string? AttributeName { get; set; }
}
