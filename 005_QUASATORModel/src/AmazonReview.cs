/*
 * Maps the Amazon_Review table to a SqlSugar entity with one property per column and no logic. A
 * row holds the review's content and rating, the reviewer fields, workflow text such as Status,
 * DealStatus, Notes and Remark, the OldChanged pair, update stamps and an IsDelete flag.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_Review
	///</summary>
	[SugarTable("Amazon_Review")]
	public class AmazonReview
	{
	/// <summary>
	/// ID is a database identity and is not written on insert.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "Date")]

		public DateTime? Date { get; set; }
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
		/// <summary>
		/// Star and AddDate are non-nullable, so an unset Star stores 0 and an unset AddDate stores
		/// DateTime.MinValue; OldChangedStar is int? and can stay null.
		/// </summary>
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
		[SugarColumn(ColumnName = "EncryBuyerID")]

		public string EncryBuyerID { get; set; }
		[SugarColumn(ColumnName = "CurFocusOn")]

		public int? CurFocusOn { get; set; }
		[SugarColumn(ColumnName = "OldChangedStar")]

		public int? OldChangedStar { get; set; }
		[SugarColumn(ColumnName = "OldChangedTitle")]

		public string OldChangedTitle { get; set; }
		[SugarColumn(ColumnName = "LastUpdateDateTime")]

		public DateTime? LastUpdateDateTime { get; set; }
		[SugarColumn(ColumnName = "LastUpdateUserID")]

		public string LastUpdateUserID { get; set; }
		/// <summary>
		/// IsDelete is bool?, so null, false and true are three distinct values; under SQL
		/// semantics, a filter on false alone does not match NULL rows.
		/// </summary>
		[SugarColumn(ColumnName = "IsDelete")]

		public bool? IsDelete { get; set; }
		[SugarColumn(ColumnName = "ChangedDate")]

		public DateTime? ChangedDate { get; set; }

	}
}
