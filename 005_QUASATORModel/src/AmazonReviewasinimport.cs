/*
 * Maps the Amazon_ReviewAsinImport table to a SqlSugar entity with a marketplace name, an ASIN and
 * an IsValid flag typed int?, keyed by a database identity ID.
 */
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_ReviewAsinImport
	///</summary>
	[SugarTable("Amazon_ReviewAsinImport")]
	public class AmazonReviewasinimport
	{
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "MarketPlaceName")]

		public string MarketPlaceName { get; set; }
		[SugarColumn(ColumnName = "Asin")]

		public string Asin { get; set; }
		[SugarColumn(ColumnName = "IsValid")]

		public int? IsValid { get; set; }

	}
}
