using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PayPalAccounts
	///</summary>
	[SugarTable("PayPalAccounts")]
	public class PayPalAccounts
	{
		/// <summary>
		/// Holds one payment account per row together with its API credentials and the seller it
		/// belongs to.
		/// </summary>
		public PayPalAccounts(){


		}
		/// <summary>
		/// Desc:自动增加
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:paypal账号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PayPalEmail")]
		public string PayPalEmail {get;set;}

		/// <summary>
		/// Desc:APIUsername
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="APIUsername")]
		public string APIUsername {get;set;}

		/// <summary>
		/// Desc:APIPassword
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="APIPassword")]
		public string APIPassword {get;set;}

		/// <summary>
		/// Desc:APISignature
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="APISignature")]
		public string APISignature {get;set;}

		/// <summary>
		/// Desc:卖家ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SellerID")]
		public string SellerID {get;set;}

		/// <summary>
		/// Desc:修改人员
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Updater")]
		public string Updater {get;set;}

		/// <summary>
		/// Desc:修改时间
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="UpdateTime")]
		public DateTime UpdateTime {get;set;}

  }
}
