/*
 * Maps the Amazon_ReplenishmentForecastCalendarASIN table to a SqlSugar entity that mirrors
 * AmazonReplenishmentforecastcalendar, with an ASIN column in place of SellerSKU.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReplenishmentForecastCalendarASIN
	///</summary>
	[SugarTable("Amazon_ReplenishmentForecastCalendarASIN")]
	public class AmazonReplenishmentforecastcalendarasin
	{
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "ASIN")]

		public string ASIN { get; set; }
		[SugarColumn(ColumnName = "Date")]

		public DateTime Date { get; set; }
		[SugarColumn(ColumnName = "SoldQty")]

		public decimal? SoldQty { get; set; }
		/// <summary>
		/// FBAStoreQty, FBAStoreQtyActual and ReplenishmentQty are int? here but decimal? in the
		/// SKU calendar, so copying from that class needs an explicit cast, which truncates: 2.6m
		/// becomes 2.
		/// </summary>
		[SugarColumn(ColumnName = "FBAStoreQty")]

		public int? FBAStoreQty { get; set; }
		[SugarColumn(ColumnName = "FBAStoreQtyActual")]

		public int? FBAStoreQtyActual { get; set; }
		[SugarColumn(ColumnName = "ReceivingQty")]

		public int? ReceivingQty { get; set; }
		[SugarColumn(ColumnName = "ReplenishmentQty")]

		public int? ReplenishmentQty { get; set; }
		[SugarColumn(ColumnName = "ReshipmentDate")]

		public DateTime? ReshipmentDate { get; set; }
		[SugarColumn(ColumnName = "ShippingMethod")]

		public string ShippingMethod { get; set; }

	}
}
