/*
 * Maps the Amazon_ReplenishmentForecastSetting table to a SqlSugar entity holding a ShowDays count
 * and a nullable ShowReplenishmentDate flag per seller record.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReplenishmentForecastSetting
	///</summary>
	[SugarTable("Amazon_ReplenishmentForecastSetting")]
	public class AmazonReplenishmentforecastsetting
	{
	/// <summary>
	/// RecordID is not an identity, so callers must supply it before an insert.
	/// </summary>
	[SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true,IsIdentity = false)]

		public string RecordID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "ShowDays")]

		public int ShowDays { get; set; }
		[SugarColumn(ColumnName = "ShowReplenishmentDate")]

		public bool? ShowReplenishmentDate { get; set; }

	}
}
