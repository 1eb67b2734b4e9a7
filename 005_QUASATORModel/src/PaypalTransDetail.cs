using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PaypalTransDetail
	///</summary>
	[SugarTable("PaypalTransDetail")]
	public class PaypalTransDetail
	{
		/// <summary>
		/// One row per payment line, carrying payer, shipping address, item and amount details.
		/// </summary>
		public PaypalTransDetail(){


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
		/// Desc:PaypalID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentID")]
		public string PaymentID {get;set;}

		/// <summary>
		/// Desc:交易ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TransactionID")]
		public string TransactionID {get;set;}

		/// <summary>
		/// Desc:买家ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerID")]
		public string BuyerID {get;set;}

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
		/// Desc:付款人状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PayerStatus")]
		public string PayerStatus {get;set;}

		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Sender")]
		public string Sender {get;set;}

		/// <summary>
		/// Desc:街道 1
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerStreet1")]
		public string BuyerStreet1 {get;set;}

		/// <summary>
		/// Desc:街道 2
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerStreet2")]
		public string BuyerStreet2 {get;set;}

		/// <summary>
		/// Desc:市CityName
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerCityName")]
		public string BuyerCityName {get;set;}

		/// <summary>
		/// Desc:州/省
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerProvince")]
		public string BuyerProvince {get;set;}

		/// <summary>
		/// Desc:国家代码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerCountry")]
		public string BuyerCountry {get;set;}

		/// <summary>
		/// Desc:国家名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerCountryName")]
		public string BuyerCountryName {get;set;}

		/// <summary>
		/// Desc:邮政编码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerPostalCode")]
		public string BuyerPostalCode {get;set;}

		/// <summary>
		/// Desc:电话
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BuyerPhone")]
		public string BuyerPhone {get;set;}

		/// <summary>
		/// Desc:地址状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddrStatus")]
		public string AddrStatus {get;set;}

		/// <summary>
		/// Desc:标题编号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ItemID")]
		public string ItemID {get;set;}

		/// <summary>
		/// Desc:标题
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ItemTitle")]
		public string ItemTitle {get;set;}

		/// <summary>
		/// Desc:数量
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Quantity")]
		public int? Quantity {get;set;}

		/// <summary>
		/// Desc:交易付款款
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaidAmount")]
		public decimal PaidAmount {get;set;}

		/// <summary>
		/// Desc:付款价格
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ItemPaidAmount")]
		public decimal? ItemPaidAmount {get;set;}

		/// <summary>
		/// Desc:交易手续费
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="FeeAmount")]
		public decimal? FeeAmount {get;set;}

		/// <summary>
		/// Desc:运费
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ShippingFee")]
		public decimal? ShippingFee {get;set;}

		/// <summary>
		/// Desc:手续费
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Handing")]
		public decimal? Handing {get;set;}

		/// <summary>
		/// Desc:保险费用
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Insurance")]
		public decimal? Insurance {get;set;}

		/// <summary>
		/// Desc:税金
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Tax")]
		public decimal? Tax {get;set;}

		/// <summary>
		/// Desc:币种
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Currency")]
		public string Currency {get;set;}

		/// <summary>
		/// Desc:付款时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentTime")]
		public DateTime PaymentTime {get;set;}

		/// <summary>
		/// Desc:付款状态
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentStatus")]
		public string PaymentStatus {get;set;}

		/// <summary>
		/// Desc:付款类型
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentType")]
		public string PaymentType {get;set;}

		/// <summary>
		/// Desc:备注
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Note")]
		public string Note {get;set;}

		/// <summary>
		/// Desc:交易号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="EbayTransID")]
		public string EbayTransID {get;set;}

		/// <summary>
		/// Desc:记录时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AddTime")]
		public DateTime AddTime {get;set;}

		/// <summary>
		/// Desc:更新人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Updater")]
		public string Updater {get;set;}

		/// <summary>
		/// Desc:更新时间
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="UpdateTime")]
		public DateTime? UpdateTime {get;set;}

		/// <summary>
		/// Desc:付款方式
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PaymentMethod")]
		public string PaymentMethod {get;set;}

		/// <summary>
		/// Desc:自定义快递
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CustomShippingService")]
		public string CustomShippingService {get;set;}

		/// <summary>
		/// Desc:警报
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Alerts")]
		public string Alerts {get;set;}

		/// <summary>
		/// Desc:父TransactionID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ParentTransactionID")]
		public string ParentTransactionID {get;set;}

  }
}
