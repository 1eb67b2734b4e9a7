/*
 * Maps the AmazonReportRequestForClient table to a SqlSugar entity with the same columns as
 * AmazonReportRequest plus WebRequestID, WebRequestType and DocumentName. The two classes share no
 * base type, so a column added to one does not appear in the other.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// AmazonReportRequestForClient
	///</summary>
	[SugarTable("AmazonReportRequestForClient")]
	public class AmazonReportRequestForClient
	{
	/// <summary>
	/// ID is an identity column filled by the database.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "WebRequestID")]

		public string WebRequestID { get; set; }
		[SugarColumn(ColumnName = "RequestID")]

		public string RequestID { get; set; }
		[SugarColumn(ColumnName = "WebRequestType")]

		public string WebRequestType { get; set; }
		[SugarColumn(ColumnName = "RequestType")]

		public string RequestType { get; set; }
		/// <summary>
		/// RequestTime and UpdateTime are non-nullable DateTime, so an unset value reaches the
		/// database as DateTime.MinValue.
		/// </summary>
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
		[SugarColumn(ColumnName = "UpdateTime")]

		public DateTime UpdateTime { get; set; }
		[SugarColumn(ColumnName = "StartDate")]

		public DateTime? StartDate { get; set; }
		[SugarColumn(ColumnName = "EndDate")]

		public DateTime? EndDate { get; set; }
		[SugarColumn(ColumnName = "DocumentName")]

		public string DocumentName { get; set; }

	}
}
