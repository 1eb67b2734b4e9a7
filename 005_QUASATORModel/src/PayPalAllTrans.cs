using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PayPalAllTrans
	///</summary>
	[SugarTable("PayPalAllTrans")]
	public class PayPalAllTrans
	{
		/// <summary>
		/// A transaction list per seller account.
		/// </summary>
		public PayPalAllTrans(){


		}
		/// <summary>
		/// Desc:序号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:账号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SellerID")]
		public string SellerID {get;set;}

		/// <summary>
		/// Desc:收款人邮箱
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Receiver")]
		public string Receiver {get;set;}

		/// <summary>
		/// Desc:付款ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentID")]
		public string PaymentID {get;set;}

		/// <summary>
		/// Desc:付款人邮箱
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PayerEmail")]
		public string PayerEmail {get;set;}

		/// <summary>
		/// Desc:付款人姓名
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PayerName")]
		public string PayerName {get;set;}

		/// <summary>
		/// Desc:币种
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CurrencyID")]
		public string CurrencyID {get;set;}

		/// <summary>
		/// Desc:付款人交易付款金额
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="FeeAmount")]
		public decimal FeeAmount {get;set;}

		/// <summary>
		/// Desc:成功到账金额
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="NetAmount")]
		public decimal NetAmount {get;set;}

		/// <summary>
		/// Desc:成功到账总交易金额
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="GrossAmount")]
		public decimal GrossAmount {get;set;}

		/// <summary>
		/// Desc:交易状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Status")]
		public string Status {get;set;}

		/// <summary>
		/// Desc:交易时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TransactionTime")]
		public DateTime TransactionTime {get;set;}

		/// <summary>
		/// Desc:交易类型
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TransactionType")]
		public string TransactionType {get;set;}

		/// <summary>
		/// Desc:处理状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="DealStatus")]
		public string DealStatus {get;set;}

		/// <summary>
		/// Desc:记录时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddTime")]
		public DateTime AddTime {get;set;}

  }
}
