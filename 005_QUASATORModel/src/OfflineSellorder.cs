using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OfflineSellorder
	///</summary>
	[SugarTable("OffLine_SellOrder")]
	public class OfflineSellorder
	{
		/// <summary>
		/// OrderID is an identity primary key assigned by the database on insert.
		/// </summary>
		public OfflineSellorder(){


		}
		/// <summary>
		/// Desc:订单ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderID",IsPrimaryKey=true,IsIdentity=true)]
		public int OrderID {get;set;}

		/// <summary>
		/// Desc:客户ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CustID")]
		public int? CustID {get;set;}

		/// <summary>
		/// Desc:货品编号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ProductID")]
		public int? ProductID {get;set;}

		/// <summary>
		/// Desc:操作人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UserID")]
		public string UserID {get;set;}

		/// <summary>
		/// Desc:单据名
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="OrderName")]
		public string OrderName {get;set;}

		/// <summary>
		/// Desc:订单数量
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ShouldPostCount")]
		public int? ShouldPostCount {get;set;}

		/// <summary>
		/// Desc:实际发货数
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="FactPostedCount")]
		public int? FactPostedCount {get;set;}

		/// <summary>
		/// Desc:单价
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="FactSellPrice")]
		public decimal? FactSellPrice {get;set;}

		/// <summary>
		/// Desc:折扣
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="SellDiscount")]
		public decimal? SellDiscount {get;set;}

		/// <summary>
		/// Desc:交易日期
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="SellTime")]
		public DateTime? SellTime {get;set;}

		/// <summary>
		/// Desc:付款标记
		/// Default:(N'Y')
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Flag")]
		public string Flag {get;set;}

		/// <summary>
		/// Desc:备注
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Memo")]
		public string Memo {get;set;}

		/// <summary>
		/// Desc:记录人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Recorder")]
		public string Recorder {get;set;}

		/// <summary>
		/// Desc:记录日期
		/// Default:NOW()
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="RecTime")]
		public DateTime? RecTime {get;set;}

  }
}
