/*
 * Maps the AmazonRemovalOrderTask table to a SqlSugar entity, one property per column, with no
 * behavior. A row carries a seller, an address split over several fields, workflow text such as
 * Status, ErrorMessage and FeedSubmissionId, and stamps for input, update and audit. Column names
 * are bound explicitly, so renaming a property does not change the column it maps to.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonRemovalOrderTask
	///</summary>
	[SugarTable("AmazonRemovalOrderTask")]
	public class AmazonRemovalOrderTask
	{
	/// <summary>
	/// Id is an identity key that the database fills on insert; SqlSugar omits it from the insert
	/// statement.
	/// </summary>
	[SugarColumn(ColumnName = "Id", IsPrimaryKey = true,IsIdentity = true)]

		public int Id { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "RecordID")]

		public string RecordID { get; set; }
		[SugarColumn(ColumnName = "MerchantRemovalOrderID")]

		public string MerchantRemovalOrderID { get; set; }
		[SugarColumn(ColumnName = "RemovalDisposition")]

		public string RemovalDisposition { get; set; }
		[SugarColumn(ColumnName = "AddressName")]

		public string AddressName { get; set; }
		[SugarColumn(ColumnName = "AddressFieldOne")]

		public string AddressFieldOne { get; set; }
		[SugarColumn(ColumnName = "AddressFieldTwo")]

		public string AddressFieldTwo { get; set; }
		[SugarColumn(ColumnName = "AddressFieldThree")]

		public string AddressFieldThree { get; set; }
		[SugarColumn(ColumnName = "AddressCity")]

		public string AddressCity { get; set; }
		[SugarColumn(ColumnName = "AddressCountryCode")]

		public string AddressCountryCode { get; set; }
		[SugarColumn(ColumnName = "AddressStateOrRegion")]

		public string AddressStateOrRegion { get; set; }
		[SugarColumn(ColumnName = "AddressPostalCode")]

		public string AddressPostalCode { get; set; }
		[SugarColumn(ColumnName = "ContactPhoneNumber")]

		public string ContactPhoneNumber { get; set; }
		[SugarColumn(ColumnName = "ShippingNotes")]

		public string ShippingNotes { get; set; }
		[SugarColumn(ColumnName = "Status")]

		public string Status { get; set; }
		[SugarColumn(ColumnName = "ErrorMessage")]

		public string ErrorMessage { get; set; }
		[SugarColumn(ColumnName = "FeedSubmissionId")]

		public string FeedSubmissionId { get; set; }
		[SugarColumn(ColumnName = "InputUserID")]

		public string InputUserID { get; set; }
		[SugarColumn(ColumnName = "InputDate")]

		public DateTime? InputDate { get; set; }
		[SugarColumn(ColumnName = "LastUpdate")]

		public DateTime? LastUpdate { get; set; }
		/// <summary>
		/// IsValid is typed string, not bool, so the column's text passes through unchanged and any
		/// comparison against it must use the exact strings the database stores.
		/// </summary>
		[SugarColumn(ColumnName = "IsValid")]

		public string IsValid { get; set; }
		[SugarColumn(ColumnName = "AuditUserId")]

		public string AuditUserId { get; set; }
		[SugarColumn(ColumnName = "AuditDateTime")]

		public DateTime? AuditDateTime { get; set; }
		[SugarColumn(ColumnName = "RemoveReason")]

		public string RemoveReason { get; set; }
		[SugarColumn(ColumnName = "StoreCode")]

		public string StoreCode { get; set; }
		/// <summary>
		/// CompleteState is the only integer column in this table and is nullable, so null is a
		/// state distinct from every number, including 0.
		/// </summary>
		[SugarColumn(ColumnName = "CompleteState")]

		public int? CompleteState { get; set; }

	}
}
