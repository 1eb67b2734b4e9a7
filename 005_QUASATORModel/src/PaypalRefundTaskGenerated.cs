using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PaypalRefundTaskGenerated
	///</summary>
	[SugarTable("PaypalRefundTaskGenerated")]
	public class PaypalRefundTaskGenerated
	{
		/// <summary>
		/// Records one generation batch of refund tasks, sharing RecordID with the tasks it
		/// produced.
		/// </summary>
		public PaypalRefundTaskGenerated(){


		}
		/// <summary>
		/// Desc:自动增加
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:记录ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="RecordID")]
		public string RecordID {get;set;}

		/// <summary>
		/// Desc:生成人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="GenerateUserID")]
		public string GenerateUserID {get;set;}

		/// <summary>
		/// Desc:生成时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="GenerateTime")]
		public DateTime GenerateTime {get;set;}

		/// <summary>
		/// Desc:单据数量
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TotalCount")]
		public string TotalCount {get;set;}

		/// <summary>
		/// Desc:备注
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Remark")]
		public string Remark {get;set;}

  }
}
