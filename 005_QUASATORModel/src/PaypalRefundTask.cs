using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PaypalRefundTask
	///</summary>
	[SugarTable("PaypalRefundTask")]
	public class PaypalRefundTask
	{
		/// <summary>
		/// A refund request tied to a payment by PaymentID and grouped by RecordID.
		/// </summary>
		public PaypalRefundTask(){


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
		/// Desc:paypal账号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaypalEmail")]
		public string PaypalEmail {get;set;}

		/// <summary>
		/// Desc:paypal交易ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentID")]
		public string PaymentID {get;set;}

		/// <summary>
		/// Desc:退款金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Amount")]
		public decimal? Amount {get;set;}

		/// <summary>
		/// Desc:备注
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Memo")]
		public string Memo {get;set;}

		/// <summary>
		/// Desc:币种
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CurrencyID")]
		public string CurrencyID {get;set;}

		/// <summary>
		/// Desc:添加人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddUser")]
		public string AddUser {get;set;}

		/// <summary>
		/// Desc:添加时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddTime")]
		public DateTime AddTime {get;set;}

		/// <summary>
		/// Desc:更新时间
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="UpdateTime")]
		public DateTime? UpdateTime {get;set;}

		/// <summary>
		/// Desc:审核人
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="CheckUserID")]
		public string CheckUserID {get;set;}

		/// <summary>
		/// Desc:审核时间
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="CheckTime")]
		public DateTime? CheckTime {get;set;}

		/// <summary>
		/// Desc:记录状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Status")]
		public string Status {get;set;}

		/// <summary>
		/// Desc:退款类型
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="RefundedType")]
		public string RefundedType {get;set;}

		/// <summary>
		/// Desc:退款金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="AmountRefunded")]
		public decimal? AmountRefunded {get;set;}

		/// <summary>
		/// Desc:错误信息
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ErrorMessage")]
		public string ErrorMessage {get;set;}

		/// <summary>
		/// Desc:订单号
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="order_id")]
		public string OrderId {get;set;}

		/// <summary>
		/// Desc:卖家ID
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="seller_id")]
		public string SellerId {get;set;}

		/// <summary>
		/// Desc:退款交易ID
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="RefundTransactionID")]
		public string RefundTransactionID {get;set;}

		/// <summary>
		/// Desc:平台sku
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="sku")]
		public string Sku {get;set;}

  }
}
