using System;
using SqlSugar;

namespace QUASATOR.Model
{
	/// <summary>
	/// eBayScheduledTaskLog:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[SugarTable("eBayScheduledTaskLog")]
	public class EBayScheduledTaskLog
	{
		   /// <summary>
		   /// Each instance maps to one row of eBayScheduledTaskLog, an error entry for a scheduled
		   /// task. TaskID is nullable and has no foreign-key attribute here, so a log row can
		   /// exist without a matching task. The ID is assigned by the database on insert.
		   /// </summary>
		   public EBayScheduledTaskLog()
		   {}
		   /// <summary>
			/// Desc:自增Id
			/// Default:
			/// Nullable:False
			/// </summary>
			[SugarColumn( ColumnName = "ID",IsPrimaryKey = true, IsIdentity = true)]
		   public int ID {get;set;}


		   /// <summary>
			/// Desc:任务ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "TaskID")]
		  public int? TaskID {get;set;}


		  /// <summary>
			/// Desc:错误信息
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ErrorMessage")]
		  public string ErrorMessage {get;set;}


		  /// <summary>
			/// Desc:日期
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ErrorDate")]
		  public DateTime? ErrorDate {get;set;}


	}
}
