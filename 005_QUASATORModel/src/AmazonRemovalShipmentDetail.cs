/*
 * Maps the AmazonRemovalShipmentDetail table to a SqlSugar entity, one property per column and no
 * logic. It shares the lowercase request, order, sku and disposition column names with
 * AmazonRemovalOrderDetail and adds shipment date, carrier and tracking number; nothing in either
 * class links the two tables.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonRemovalShipmentDetail
	///</summary>
	[SugarTable("AmazonRemovalShipmentDetail")]
	public class AmazonRemovalShipmentDetail
	{
	/// <summary>
	/// ID is an identity column assigned by the database and left out of SqlSugar inserts.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "requestdate")]

		public DateTime? Requestdate { get; set; }
		[SugarColumn(ColumnName = "orderid")]

		public string Orderid { get; set; }
		[SugarColumn(ColumnName = "shipmentdate")]

		public DateTime? Shipmentdate { get; set; }
		[SugarColumn(ColumnName = "sku")]

		public string Sku { get; set; }
		[SugarColumn(ColumnName = "fnsku")]

		public string Fnsku { get; set; }
		[SugarColumn(ColumnName = "disposition")]

		public string Disposition { get; set; }
		[SugarColumn(ColumnName = "shippedquantity")]

		public int? Shippedquantity { get; set; }
		[SugarColumn(ColumnName = "carrier")]

		public string Carrier { get; set; }
		[SugarColumn(ColumnName = "trackingnumber")]

		public string Trackingnumber { get; set; }
		[SugarColumn(ColumnName = "ReportID")]

		public string ReportID { get; set; }
		[SugarColumn(ColumnName = "MerchantId")]

		public string MerchantId { get; set; }
		[SugarColumn(ColumnName = "InputDate")]

		public DateTime? InputDate { get; set; }

	}
}
