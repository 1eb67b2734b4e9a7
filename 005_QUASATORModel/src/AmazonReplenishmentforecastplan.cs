/*
 * Maps the Amazon_ReplenishmentForecastPlan table to a SqlSugar entity with a seller, a SKU, two
 * dates and a nullable quantity.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReplenishmentForecastPlan
	///</summary>
	[SugarTable("Amazon_ReplenishmentForecastPlan")]
	public class AmazonReplenishmentforecastplan
	{
	/// <summary>
	/// RecordID is a string key with IsIdentity false, so the database does not generate it and
	/// each insert must supply a value.
	/// </summary>
	[SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true,IsIdentity = false)]

		public string RecordID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "SKU")]

		public string SKU { get; set; }
		[SugarColumn(ColumnName = "DeliveryDate")]

		public DateTime DeliveryDate { get; set; }
		[SugarColumn(ColumnName = "ReceivedDateForecast")]

		public DateTime ReceivedDateForecast { get; set; }
		[SugarColumn(ColumnName = "Qty")]

		public int? Qty { get; set; }

	}
}
