using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///付款单明细
	///</summary>
	[SugarTable("Ac_PayBillDtl")]
	public partial class AcPaybilldtl
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. The string key RecordID
		   /// must be set by the caller. PRecordID links this detail row to its AcPaybill header.
		   /// PayableDtlSourceID is marked not nullable in the column note but is typed as string,
		   /// so a missing link is only rejected by the database. Amt is the amount payable and
		   /// PayAmt is the amount of this payment. Both are decimal? and start as null, so
		   /// remaining-balance arithmetic should coalesce them first.
		   /// </summary>
		   public AcPaybilldtl(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
		   public string RecordID {get;set;}

		   /// <summary>
		   /// Desc:付款单主表ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PRecordID")]
		   public string PRecordID {get;set;}

		   /// <summary>
		   /// Desc:付款明细ID（alidtl.recordid）
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="PayableDtlSourceID")]
		   public string PayableDtlSourceID {get;set;}

		   /// <summary>
		   /// Desc:产品编码
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ProductCode")]
		   public string ProductCode {get;set;}

		   /// <summary>
		   /// Desc:订单号
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SourcePONumber")]
		   public string SourcePONumber {get;set;}

		   /// <summary>
		   /// Desc:币别
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CurrencyID")]
		   public string CurrencyID {get;set;}

		   /// <summary>
		   /// Desc:应付金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Amt")]
		   public decimal? Amt {get;set;}

		   /// <summary>
		   /// Desc:本次付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayAmt")]
		   public decimal? PayAmt {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Remark")]
		   public string Remark {get;set;}

	}
}
