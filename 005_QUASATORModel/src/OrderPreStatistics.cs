using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OrderPreStatistics
	///</summary>
	[SugarTable("OrderPreStatistics")]
	public class OrderPreStatistics
	{
		/// <summary>
		/// Stores per-seller order counts keyed by type and a date held as text in Time. No primary
		/// key is marked, so updates need an explicit condition. SyncTime records when the figures
		/// were written.
		/// </summary>
		public OrderPreStatistics(){


		}
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SellerID")]
		public string SellerID {get;set;}

		/// <summary>
		/// Desc:订单类型
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="order_type")]
		public string OrderType {get;set;}

		/// <summary>
		/// Desc:订单日期
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Time")]
		public string Time {get;set;}

		/// <summary>
		/// Desc:数量
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Qty")]
		public int? Qty {get;set;}

		/// <summary>
		/// Desc:统计入库日期
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SyncTime")]
		public DateTime SyncTime {get;set;}

  }
}
