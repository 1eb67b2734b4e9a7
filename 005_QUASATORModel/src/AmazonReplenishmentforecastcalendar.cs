/*
 * Maps the Amazon_ReplenishmentForecastCalendar table to a SqlSugar entity keyed by an identity
 * ID, with a seller, a SKU and a date plus quantity and shipping columns. The class name differs
 * from the table name, so the SugarTable attribute carries the binding.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReplenishmentForecastCalendar
	///</summary>
	[SugarTable("Amazon_ReplenishmentForecastCalendar")]
	public class AmazonReplenishmentforecastcalendar
	{
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "SellerSKU")]

		public string SellerSKU { get; set; }
		/// <summary>
		/// Date is non-nullable, so an unset instance holds DateTime.MinValue, and that is the
		/// value an insert sends.
		/// </summary>
		[SugarColumn(ColumnName = "Date")]

		public DateTime Date { get; set; }
		[SugarColumn(ColumnName = "SoldQty")]

		public decimal? SoldQty { get; set; }
		[SugarColumn(ColumnName = "FBAStoreQty")]

		public decimal? FBAStoreQty { get; set; }
		[SugarColumn(ColumnName = "ReceivingQty")]

		public int? ReceivingQty { get; set; }
		[SugarColumn(ColumnName = "ReplenishmentQty")]

		public decimal? ReplenishmentQty { get; set; }
		[SugarColumn(ColumnName = "ReshipmentDate")]

		public DateTime? ReshipmentDate { get; set; }
		[SugarColumn(ColumnName = "ShippingMethod")]

		public string ShippingMethod { get; set; }
		[SugarColumn(ColumnName = "FBAStoreQtyActual")]

		public decimal? FBAStoreQtyActual { get; set; }

	}
}
