/*
 * Maps the AmazonRemovalOrderTaskDetail table to a SqlSugar entity holding per-SKU quantities for
 * a removal order. No foreign key or navigation property is declared, so any tie to other rows
 * rests on matching PRecordId or MerchantRemovalOrderID values in query code.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonRemovalOrderTaskDetail
	///</summary>
	[SugarTable("AmazonRemovalOrderTaskDetail")]
	public class AmazonRemovalOrderTaskDetail
	{
	/// <summary>
	/// Id is database-generated and skipped on insert.
	/// </summary>
	[SugarColumn(ColumnName = "Id", IsPrimaryKey = true,IsIdentity = true)]

		public int Id { get; set; }
		[SugarColumn(ColumnName = "PRecordId")]

		public string PRecordId { get; set; }
		[SugarColumn(ColumnName = "MerchantRemovalOrderID")]

		public string MerchantRemovalOrderID { get; set; }
		[SugarColumn(ColumnName = "MerchantSKU")]

		public string MerchantSKU { get; set; }
		[SugarColumn(ColumnName = "SellableQuantity")]

		public int? SellableQuantity { get; set; }
		[SugarColumn(ColumnName = "UnsellableQuantity")]

		public int? UnsellableQuantity { get; set; }
		[SugarColumn(ColumnName = "InputUserID")]

		public string InputUserID { get; set; }
		[SugarColumn(ColumnName = "LastUpdate")]

		public DateTime? LastUpdate { get; set; }
		[SugarColumn(ColumnName = "InputDate")]

		public DateTime? InputDate { get; set; }
		[SugarColumn(ColumnName = "IsValid")]

		public string IsValid { get; set; }
		/// <summary>
		/// ArrivalQuantity, like the other quantities, is nullable, so null stays distinct from
		/// zero.
		/// </summary>
		[SugarColumn(ColumnName = "ArrivalQuantity")]

		public int? ArrivalQuantity { get; set; }

	}
}
