using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///付款单核销记录明细
	///</summary>
	[SugarTable("Ac_PayBillLog")]
	public partial class AcPaybilllog
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. One row is written per
		   /// posting against the bill named by PRecordID. PayAmt holds the bill amount and
		   /// PaiedAmt the amount posted this time. Both start as null, so a sum over the log
		   /// should coalesce nulls to zero.
		   /// </summary>
		   public AcPaybilllog(){


		   }
		   /// <summary>
		   /// Desc:主键
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
		   public string RecordID {get;set;}

		   /// <summary>
		   /// Desc:付款单记录ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PRecordID")]
		   public string PRecordID {get;set;}

		   /// <summary>
		   /// Desc:核销人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PostingUserID")]
		   public string PostingUserID {get;set;}

		   /// <summary>
		   /// Desc:核销日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PostingDate")]
		   public DateTime? PostingDate {get;set;}

		   /// <summary>
		   /// Desc:付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayAmt")]
		   public decimal? PayAmt {get;set;}

		   /// <summary>
		   /// Desc:本次核销付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PaiedAmt")]
		   public decimal? PaiedAmt {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Remark")]
		   public string Remark {get;set;}

	}
}
