using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OrderCurvePreStatistics
	///</summary>
	[SugarTable("OrderCurvePreStatistics")]
	public class OrderCurvePreStatistics
	{
		/// <summary>
		/// Holds one row of daily order figures per seller, order type and OrderDate.
		/// </summary>
		public OrderCurvePreStatistics(){


		}
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:SellerID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SellerID")]
		public string SellerID {get;set;}

		/// <summary>
		/// Desc:订单类型(发货,出运,已付款,已完成)
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderType")]
		public string OrderType {get;set;}

		/// <summary>
		/// Desc:订单日
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderDate")]
		public DateTime OrderDate {get;set;}

		/// <summary>
		/// Desc:订单量
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderQty")]
		public int OrderQty {get;set;}

		/// <summary>
		/// Desc:订单金额
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderAmount")]
		public decimal OrderAmount {get;set;}

		/// <summary>
		/// Desc:SKU销售量
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SKUSaleQty")]
		public int SKUSaleQty {get;set;}

		/// <summary>
		/// Desc:当前日期最大同步订单时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CurMaxInputDate")]
		public DateTime CurMaxInputDate {get;set;}

		/// <summary>
		/// Desc:当前日期最大autoId
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="CurMaxAutoID")]
		public long? CurMaxAutoID {get;set;}

		/// <summary>
		/// Desc:最后更新时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="LastUpdteTime")]
		public DateTime LastUpdteTime {get;set;}

		/// <summary>
		/// Desc:最后更新用户
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="LastUpdateUserID")]
		public string LastUpdateUserID {get;set;}

  }
}
