using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OfflineCustomer
	///</summary>
	[SugarTable("OffLine_Customer")]
	public class OfflineCustomer
	{
		/// <summary>
		/// CustID is an identity primary key, so inserts must leave it for the database to assign.
		/// </summary>
		public OfflineCustomer(){


		}
		/// <summary>
		/// Desc:客户ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CustID",IsPrimaryKey=true,IsIdentity=true)]
		public int CustID {get;set;}

		/// <summary>
		/// Desc:客户编号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UnitCode")]
		public string UnitCode {get;set;}

		/// <summary>
		/// Desc:客户名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UnitName")]
		public string UnitName {get;set;}

		/// <summary>
		/// Desc:客户全称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UnitFullName")]
		public string UnitFullName {get;set;}

		/// <summary>
		/// Desc:客户拼音代码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UnitPinYin")]
		public string UnitPinYin {get;set;}

		/// <summary>
		/// Desc:地址
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Address")]
		public string Address {get;set;}

		/// <summary>
		/// Desc:电话
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Tel")]
		public string Tel {get;set;}

		/// <summary>
		/// Desc:传真
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Fax")]
		public string Fax {get;set;}

		/// <summary>
		/// Desc:联系人
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Contacter")]
		public string Contacter {get;set;}

		/// <summary>
		/// Desc:手机
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Phone")]
		public string Phone {get;set;}

		/// <summary>
		/// Desc:联系人2
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Contacter2")]
		public string Contacter2 {get;set;}

		/// <summary>
		/// Desc:手机2
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Phone2")]
		public string Phone2 {get;set;}

		/// <summary>
		/// Desc:缺省联系人
		/// Default:(N'Contacter')
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="DefaultContacter")]
		public string DefaultContacter {get;set;}

		/// <summary>
		/// Desc:开户行
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Bank")]
		public string Bank {get;set;}

		/// <summary>
		/// Desc:开户行账号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="BankAccount")]
		public string BankAccount {get;set;}

		/// <summary>
		/// Desc:电子邮箱
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="EMail")]
		public string EMail {get;set;}

		/// <summary>
		/// Desc:所在地
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="AreaName")]
		public string AreaName {get;set;}

		/// <summary>
		/// Desc:邮编
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PostCode")]
		public string PostCode {get;set;}

		/// <summary>
		/// Desc:期初应收账款
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="EarlyShouldRcv")]
		public decimal? EarlyShouldRcv {get;set;}

		/// <summary>
		/// Desc:期初应付账款
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="EarlyShouldPay")]
		public decimal? EarlyShouldPay {get;set;}

		/// <summary>
		/// Desc:期初预收款
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="EarlyAdvanceRcv")]
		public decimal? EarlyAdvanceRcv {get;set;}

		/// <summary>
		/// Desc:期初预付款
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="EarlyAdvancePay")]
		public decimal? EarlyAdvancePay {get;set;}

		/// <summary>
		/// Desc:应收账款信用额度
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ShouldRcvMax")]
		public decimal? ShouldRcvMax {get;set;}

		/// <summary>
		/// Desc:应付账款信用额度
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="ShouldPayMax")]
		public decimal? ShouldPayMax {get;set;}

		/// <summary>
		/// Desc:应收账款期限
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="SwapTimeLimit")]
		public int? SwapTimeLimit {get;set;}

		/// <summary>
		/// Desc:应收账款回扣率
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="SwapPerCent")]
		public decimal? SwapPerCent {get;set;}

		/// <summary>
		/// Desc:应付账款期限
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="PayOffTimeLimit")]
		public int? PayOffTimeLimit {get;set;}

		/// <summary>
		/// Desc:累计应收金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="AllShouldRcv")]
		public decimal? AllShouldRcv {get;set;}

		/// <summary>
		/// Desc:累计应付金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="AllShouldPay")]
		public decimal? AllShouldPay {get;set;}

		/// <summary>
		/// Desc:累计预收金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="AllAdvanceRcv")]
		public decimal? AllAdvanceRcv {get;set;}

		/// <summary>
		/// Desc:累计预付金额
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="AllAdvancePay")]
		public decimal? AllAdvancePay {get;set;}

		/// <summary>
		/// Desc:纳税人登记号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TaxCode")]
		public string TaxCode {get;set;}

		/// <summary>
		/// Desc:合同相关价格
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="FitPrice")]
		public string FitPrice {get;set;}

		/// <summary>
		/// Desc:建档日期
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="RegDate")]
		public DateTime? RegDate {get;set;}

		/// <summary>
		/// Desc:是否禁用
		/// Default:(N'Y')
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="IsValid")]
		public string IsValid {get;set;}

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
