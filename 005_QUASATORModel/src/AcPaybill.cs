using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///付款单
	///</summary>
	[SugarTable("Ac_PayBill")]
	public partial class AcPaybill
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. RecordID is a string key
		   /// that is never generated here, so callers must assign it. PayType has a not-nullable
		   /// column but is a plain string, so nothing in this class stops a null from reaching the
		   /// insert. PBNumber follows the format PB, then year, month, day, hour, minute and
		   /// second, then three digits. That makes 2 + 14 + 3 = 19 characters. Any generator must
		   /// keep that length and order if numbers are compared or sorted as text. All money
		   /// fields are decimal? and default to null, so totals across bills should treat null as
		   /// zero explicitly. CurrencyID is free text, and the listed values include both CNY and
		   /// RMB, so currency comparisons must allow for either spelling.
		   /// </summary>
		   public AcPaybill(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
		   public string RecordID {get;set;}

		   /// <summary>
		   /// Desc:付款单号（PB+年月日时分秒+3位数字）
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PBNumber")]
		   public string PBNumber {get;set;}

		   /// <summary>
		   /// Desc:付款类型（应收款/其他）
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="PayType")]
		   public string PayType {get;set;}

		   /// <summary>
		   /// Desc:付款供应商ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="VendorID")]
		   public string VendorID {get;set;}

		   /// <summary>
		   /// Desc:核销单ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CheckID")]
		   public string CheckID {get;set;}

		   /// <summary>
		   /// Desc:币别，CNY,RMB,USD
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CurrencyID")]
		   public string CurrencyID {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CurAmt")]
		   public decimal? CurAmt {get;set;}

		   /// <summary>
		   /// Desc:付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayAmt")]
		   public decimal? PayAmt {get;set;}

		   /// <summary>
		   /// Desc:折扣
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="DeductAmt")]
		   public decimal? DeductAmt {get;set;}

		   /// <summary>
		   /// Desc:输入人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputUserID")]
		   public string InputUserID {get;set;}

		   /// <summary>
		   /// Desc:输入日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputDate")]
		   public DateTime? InputDate {get;set;}

		   /// <summary>
		   /// Desc:最近审核人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CheckUserID")]
		   public string CheckUserID {get;set;}

		   /// <summary>
		   /// Desc:最近审核日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CheckDate")]
		   public DateTime? CheckDate {get;set;}

		   /// <summary>
		   /// Desc:支付人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Payer")]
		   public string Payer {get;set;}

		   /// <summary>
		   /// Desc:付款日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayDate")]
		   public DateTime? PayDate {get;set;}

		   /// <summary>
		   /// Desc:反向过账人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ReversePostingID")]
		   public string ReversePostingID {get;set;}

		   /// <summary>
		   /// Desc:反向过账日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ReversePostingDate")]
		   public DateTime? ReversePostingDate {get;set;}

		   /// <summary>
		   /// Desc:付款银行ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="BankID")]
		   public string BankID {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Remark")]
		   public string Remark {get;set;}

		   /// <summary>
		   /// Desc:运费
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayShipAmt")]
		   public decimal? PayShipAmt {get;set;}

		   /// <summary>
		   /// Desc:折扣金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayDiscountAmt")]
		   public decimal? PayDiscountAmt {get;set;}

	}
}
