/*
 * Maps the Amazon_ReplenishmentForecastPlanASIN table to a SqlSugar entity, the ASIN form of the
 * plan rows, keyed by a caller-supplied RecordID.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReplenishmentForecastPlanASIN
	///</summary>
	[SugarTable("Amazon_ReplenishmentForecastPlanASIN")]
	public class AmazonReplenishmentforecastplanasin
	{
	[SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true,IsIdentity = false)]

		public string RecordID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "ASIN")]

		public string ASIN { get; set; }
		[SugarColumn(ColumnName = "DeliveryDate")]

		public DateTime DeliveryDate { get; set; }
		[SugarColumn(ColumnName = "ReceivedDateForecast")]

		public DateTime ReceivedDateForecast { get; set; }
		/// <summary>
		/// Qty is a plain int here, unlike int? in the SKU plan, so this class cannot represent a
		/// missing quantity and an unset value is stored as 0.
		/// </summary>
		[SugarColumn(ColumnName = "Qty")]

		public int Qty { get; set; }

	}
}
