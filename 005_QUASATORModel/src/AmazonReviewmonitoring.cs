/*
 * Maps the Amazon_ReviewMonitoring table to a SqlSugar entity whose columns match the core review
 * fields of AmazonReview, plus MarketPlaceName. It lacks that class's EncryBuyerID, CurFocusOn,
 * OldChanged, LastUpdate, IsDelete and ChangedDate columns.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReviewMonitoring
	///</summary>
	[SugarTable("Amazon_ReviewMonitoring")]
	public class AmazonReviewmonitoring
	{
	/// <summary>
	/// ID is an identity column assigned by the database on insert.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "MarketPlaceName")]

		public string MarketPlaceName { get; set; }
		/// <summary>
		/// Date is non-nullable here while AmazonReview.Date is DateTime?, so copying a review with
		/// no date into this class needs an explicit fallback such as GetValueOrDefault.
		/// </summary>
		[SugarColumn(ColumnName = "Date")]

		public DateTime Date { get; set; }
		[SugarColumn(ColumnName = "ASIN")]

		public string ASIN { get; set; }
		[SugarColumn(ColumnName = "BuyerID")]

		public string BuyerID { get; set; }
		[SugarColumn(ColumnName = "Name")]

		public string Name { get; set; }
		[SugarColumn(ColumnName = "IsRealname")]

		public bool? IsRealname { get; set; }
		[SugarColumn(ColumnName = "AmazonVerifiedPurchase")]

		public bool? AmazonVerifiedPurchase { get; set; }
		[SugarColumn(ColumnName = "Title")]

		public string Title { get; set; }
		[SugarColumn(ColumnName = "ContentText")]

		public string ContentText { get; set; }
		[SugarColumn(ColumnName = "Star")]

		public int Star { get; set; }
		[SugarColumn(ColumnName = "AddDate")]

		public DateTime AddDate { get; set; }
		[SugarColumn(ColumnName = "Status")]

		public string Status { get; set; }
		[SugarColumn(ColumnName = "Notes")]

		public string Notes { get; set; }
		[SugarColumn(ColumnName = "ReviewID")]

		public string ReviewID { get; set; }
		[SugarColumn(ColumnName = "Remark")]

		public string Remark { get; set; }
		[SugarColumn(ColumnName = "DealStatus")]

		public string DealStatus { get; set; }

	}
}
