/*
 * Maps a ShipRulesSKUAttribute row: an identity ID, an int RulesID, the field name, field type and
 * field value as text, and a nullable AttributeID.
 */
using SqlSugar;

namespace QUASATOR.Model;

[SugarTable("ShipRulesSKUAttribute")]
public partial class ShipRulesSKUAttribute
{
	public ShipRulesSKUAttribute()
	{
	}

	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	[SugarColumn(ColumnName = "RulesID")]
	public int RulesID { get; set; }

	[SugarColumn(ColumnName = "SKUField")]
	public string SKUField { get; set; }

	[SugarColumn(ColumnName = "SKUFieldType")]
	public string SKUFieldType { get; set; }

	[SugarColumn(ColumnName = "SKUFieldValue")]
	public string SKUFieldValue { get; set; }

	/// <summary>
	/// AttributeID is nullable, so a row may carry no attribute at all, and the three strings above
	/// stay null on a new instance despite their non-nullable type.
	/// </summary>
	[SugarColumn(ColumnName = "AttributeID")]
	public int? AttributeID { get; set; }
}
