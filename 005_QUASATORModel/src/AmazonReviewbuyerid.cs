/*
 * Maps the Amazon_ReviewBuyerID table to a SqlSugar entity that pairs an order and an ASIN with a
 * buyer under a seller, plus input stamps.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReviewBuyerID
	///</summary>
	[SugarTable("Amazon_ReviewBuyerID")]
	public class AmazonReviewbuyerid
	{
	/// <summary>
	/// ID is generated by the database and skipped on insert.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "OrderID")]

		public string OrderID { get; set; }
		[SugarColumn(ColumnName = "BuyerID")]

		public string BuyerID { get; set; }
		[SugarColumn(ColumnName = "Asin")]

		public string Asin { get; set; }
		[SugarColumn(ColumnName = "InputDate")]

		public DateTime? InputDate { get; set; }
		[SugarColumn(ColumnName = "InputUserID")]

		public string InputUserID { get; set; }

	}
}
