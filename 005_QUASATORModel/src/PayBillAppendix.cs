using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PayBillAppendix
	///</summary>
	[SugarTable("PayBillAppendix")]
	public class PayBillAppendix
	{
		/// <summary>
		/// An attachment row linked to its parent record through PRecordID.
		/// </summary>
		public PayBillAppendix(){


		}
		/// <summary>
		/// Desc:记录ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
		public string RecordID {get;set;}

		/// <summary>
		/// Desc:父记录ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PRecordID")]
		public string PRecordID {get;set;}

		/// <summary>
		/// Desc:附件名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AppendixName")]
		public string AppendixName {get;set;}

		/// <summary>
		/// Desc:附件地址
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AppendixUrl")]
		public string AppendixUrl {get;set;}

		/// <summary>
		/// Desc:录入人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="InputUserID")]
		public string InputUserID {get;set;}

		/// <summary>
		/// Desc:录入日期
		/// Default:CURRENT_TIMESTAMP
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="InputDate")]
		public DateTime InputDate {get;set;}

  }
}
