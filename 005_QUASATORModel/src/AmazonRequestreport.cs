/*
 * Maps the Amazon_RequestReport table to a SqlSugar entity that tracks a request and its report.
 * Compared with AmazonReportRequest, it adds CompleteTime, InputUserID, InputTime and
 * FulfillmentChannel, drops StartDate and EndDate, and makes UpdateTime nullable.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// Amazon_RequestReport
	///</summary>
	[SugarTable("Amazon_RequestReport")]
	public class AmazonRequestreport
	{
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,IsIdentity = true)]

		public int ID { get; set; }
		[SugarColumn(ColumnName = "SellerID")]

		public string SellerID { get; set; }
		[SugarColumn(ColumnName = "RequestID")]

		public string RequestID { get; set; }
		[SugarColumn(ColumnName = "RequestType")]

		public string RequestType { get; set; }
		/// <summary>
		/// RequestTime is the only non-nullable date, so an unset value is stored as
		/// DateTime.MinValue; the other dates write NULL when unset.
		/// </summary>
		[SugarColumn(ColumnName = "RequestTime")]

		public DateTime RequestTime { get; set; }
		[SugarColumn(ColumnName = "CompleteTime")]

		public DateTime? CompleteTime { get; set; }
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

		public DateTime? UpdateTime { get; set; }
		[SugarColumn(ColumnName = "InputUserID")]

		public string InputUserID { get; set; }
		[SugarColumn(ColumnName = "InputTime")]

		public DateTime? InputTime { get; set; }
		[SugarColumn(ColumnName = "FulfillmentChannel")]

		public string FulfillmentChannel { get; set; }

	}
}
