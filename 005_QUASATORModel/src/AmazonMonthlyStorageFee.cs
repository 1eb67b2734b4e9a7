/*
 * Maps each row of the Amazon_MonthlyStorageFee table to one object through SqlSugar attributes,
 * with no logic of its own. The class attribute binds the type to the table name. Each column
 * attribute binds a property to a column whose spelling and casing differ from the property name,
 * so queries must use the property names. Numeric and date columns are nullable, so missing values
 * come back as null.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
		/// <summary>
	/// Amazon_MonthlyStorageFee
	/// </summary>
	[SugarTable("Amazon_MonthlyStorageFee")]
	public class AmazonMonthlystoragefee
    {
        /// <summary>
        /// Marked both primary key and identity, so SqlSugar leaves ID out of inserts and the
        /// database assigns it. Updates and deletes by entity locate the row by this value.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
		public int ID { get; set; }
		
		[SugarColumn(ColumnName = "SellerID")]
		public string SellerID { get; set; }
		
		[SugarColumn(ColumnName = "asin")]
		public string Asin { get; set; }
		
		[SugarColumn(ColumnName = "fnsku")]
		public string Fnsku { get; set; }
		
		[SugarColumn(ColumnName = "productname")]
		public string Productname { get; set; }
		
		[SugarColumn(ColumnName = "fulfillmentcenter")]
		public string Fulfillmentcenter { get; set; }
		
		[SugarColumn(ColumnName = "countrycode")]
		public string Countrycode { get; set; }
		
		/// <summary>
		/// The three side lengths are nullable decimals, so an absent measurement reads as null
		/// rather than zero; check HasValue before arithmetic.
		/// </summary>
		[SugarColumn(ColumnName = "longestside")]
		public decimal? Longestside { get; set; }
		
		[SugarColumn(ColumnName = "medianside")]
		public decimal? Medianside { get; set; }
		
		[SugarColumn(ColumnName = "shortestside")]
		public decimal? Shortestside { get; set; }
		
		[SugarColumn(ColumnName = "measurementunits")]
		public string Measurementunits { get; set; }
		
		[SugarColumn(ColumnName = "weight")]
		public decimal? Weight { get; set; }
		
		[SugarColumn(ColumnName = "weightunits")]
		public string Weightunits { get; set; }
		
		[SugarColumn(ColumnName = "itemvolume")]
		public decimal? Itemvolume { get; set; }
		
		[SugarColumn(ColumnName = "volumeunits")]
		public string Volumeunits { get; set; }
		
		[SugarColumn(ColumnName = "productsizetier")]
		public string Productsizetier { get; set; }
		
		[SugarColumn(ColumnName = "averagequantityonhand")]
		public decimal? Averagequantityonhand { get; set; }
		
		[SugarColumn(ColumnName = "averagequantitypendingremoval")]
		public decimal? Averagequantitypendingremoval { get; set; }
		
		[SugarColumn(ColumnName = "estimatedtotalitemvolume")]
		public decimal? Estimatedtotalitemvolume { get; set; }
		
		/// <summary>
		/// Kept as text, not a date, so ordering or range filters on this column compare strings.
		/// </summary>
		[SugarColumn(ColumnName = "monthofcharge")]
		public string Monthofcharge { get; set; }
		
		[SugarColumn(ColumnName = "storagerate")]
		public decimal? Storagerate { get; set; }
		
		[SugarColumn(ColumnName = "currency")]
		public string Currency { get; set; }
		
		/// <summary>
		/// Nullable like the other figures, so totals over several rows must decide how null
		/// entries are treated.
		/// </summary>
		[SugarColumn(ColumnName = "estimatedmonthlystoragefee")]
		public decimal? Estimatedmonthlystoragefee { get; set; }
		
		[SugarColumn(ColumnName = "LastUpdateTime")]
		public DateTime? LastUpdateTime { get; set; }
		
		[SugarColumn(ColumnName = "ReportID")]
		public string ReportID { get; set; }
		
		[SugarColumn(ColumnName = "MerchantId")]
		public string MerchantId { get; set; }
	}
}
