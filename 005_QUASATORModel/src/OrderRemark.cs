using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OrderRemark
	///</summary>
	[SugarTable("Order_Remark")]
	public class OrderRemark
	{
		/// <summary>
		/// ID is an identity primary key.
		/// </summary>
		public OrderRemark(){


		}
		/// <summary>
		/// Desc:自增
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:平台订单号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="order_id")]
		public string OrderId {get;set;}

		/// <summary>
		/// Desc:条码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="barcode")]
		public string Barcode {get;set;}

		/// <summary>
		/// Desc:标签ID 多选逗号隔开
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="NoteItem")]
		public string NoteItem {get;set;}

		/// <summary>
		/// Desc:自定义备注
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Remark")]
		public string Remark {get;set;}

		/// <summary>
		/// Desc:添加用户
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddUser")]
		public string AddUser {get;set;}

		/// <summary>
		/// Desc:记录时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddTime")]
		public DateTime? AddTime {get;set;}

  }
}
