/*
 * Maps the AmazonReportRequest table to a SqlSugar entity with request and report identifiers,
 * their status strings, timing columns and an optional date range.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonReportRequest
	///</summary>
	[SugarTable("AmazonReportRequest")]
	public class AmazonReportRequest
	{
	/// <summary>
	/// ID is database-generated and skipped on insert.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "RequestID")]

		public string RequestID { get; set; }
		[SugarColumn(ColumnName = "RequestType")]

		public string RequestType { get; set; }
		[SugarColumn(ColumnName = "RequestTime")]

		public DateTime RequestTime { get; set; }
		[SugarColumn(ColumnName = "RequestStatus")]

		public string RequestStatus { get; set; }
		[SugarColumn(ColumnName = "ReportID")]

		public string ReportID { get; set; }
		[SugarColumn(ColumnName = "ReportStatus")]

		public string ReportStatus { get; set; }
		[SugarColumn(ColumnName = "ReportDownTime")]

		public DateTime? ReportDownTime { get; set; }
		[SugarColumn(ColumnName = "Updater")]

		public string Updater { get; set; }
		/// <summary>
		/// RequestTime and UpdateTime are non-nullable, while ReportDownTime, StartDate and EndDate
		/// are nullable; if the first two are not set before an insert, DateTime.MinValue is
		/// written.
		/// </summary>
		[SugarColumn(ColumnName = "UpdateTime")]

		public DateTime UpdateTime { get; set; }
		[SugarColumn(ColumnName = "StartDate")]

		public DateTime? StartDate { get; set; }
		[SugarColumn(ColumnName = "EndDate")]

		public DateTime? EndDate { get; set; }

	}
}
