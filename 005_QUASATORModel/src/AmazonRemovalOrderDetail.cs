/*
 * Maps one row of the AmazonRemovalOrderDetail table to a SqlSugar entity with one property per
 * column and no logic of its own. Each SugarColumn attribute binds a property to a column by an
 * explicit name, so lowercase database names such as requestdate and PascalCase property names can
 * differ freely, and a property can be renamed without changing the mapped column. Every column
 * except the key is a reference type or nullable, so a row with NULL cells loads into null
 * properties.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonRemovalOrderDetail
	///</summary>
	[SugarTable("AmazonRemovalOrderDetail")]
	public class AmazonRemovalOrderDetail
	{
	/// <summary>
	/// ID is a database identity key: SqlSugar leaves it out of inserts and the database assigns
	/// it, so a value set here before an insert is not written.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "requestdate")]

		public DateTime? Requestdate { get; set; }
		[SugarColumn(ColumnName = "orderid")]

		public string Orderid { get; set; }
		[SugarColumn(ColumnName = "ordertype")]

		public string Ordertype { get; set; }
		[SugarColumn(ColumnName = "servicespeed")]

		public string Servicespeed { get; set; }
		[SugarColumn(ColumnName = "orderstatus")]

		public string Orderstatus { get; set; }
		[SugarColumn(ColumnName = "lastupdateddate")]

		public DateTime? Lastupdateddate { get; set; }
		[SugarColumn(ColumnName = "sku")]

		public string Sku { get; set; }
		[SugarColumn(ColumnName = "fnsku")]

		public string Fnsku { get; set; }
		[SugarColumn(ColumnName = "disposition")]

		public string Disposition { get; set; }
		[SugarColumn(ColumnName = "requestedquantity")]

		public int? Requestedquantity { get; set; }
		[SugarColumn(ColumnName = "cancelledquantity")]

		public int? Cancelledquantity { get; set; }
		[SugarColumn(ColumnName = "disposedquantity")]

		public int? Disposedquantity { get; set; }
		[SugarColumn(ColumnName = "shippedquantity")]

		public int? Shippedquantity { get; set; }
		[SugarColumn(ColumnName = "inprocessquantity")]

		public int? Inprocessquantity { get; set; }
		[SugarColumn(ColumnName = "removalfee")]

		public decimal? Removalfee { get; set; }
		[SugarColumn(ColumnName = "currency")]

		public string Currency { get; set; }
		[SugarColumn(ColumnName = "ReportID")]

		public string ReportID { get; set; }
		[SugarColumn(ColumnName = "MerchantId")]

		public string MerchantId { get; set; }
		[SugarColumn(ColumnName = "InputDate")]

		public DateTime? InputDate { get; set; }

	}
}
