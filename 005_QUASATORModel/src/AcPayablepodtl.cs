using System;
using SqlSugar;
namespace QUASATOR.Model
{
	///<summary>
	///应付明细，要和订单明细相对应
	///</summary>
	[SugarTable("Ac_PayablePODtl")]
	public partial class AcPayablepodtl
	{
		   /// <summary>
		   /// Empty constructor for SqlSugar, which builds rows through it when mapping query
		   /// results. Every nullable column starts as null here, not zero, so amount fields must
		   /// be null-checked or coalesced before any arithmetic or summing. RecordID is the string
		   /// primary key, and this class never assigns it, so the caller must supply a value
		   /// before inserting. BackAmt is declared decimal? even though its column note says not
		   /// nullable, so a null value is only caught by the database at insert time. TakeOutAmt
		   /// gets its default of 0 from the database, not from this object. An insert that sends
		   /// null explicitly may therefore store null rather than 0.
		   /// </summary>
		   public AcPayablepodtl(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID",IsPrimaryKey=true)]
		   public string RecordID {get;set;}

		   /// <summary>
		   /// Desc:应付款记录ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PRecordID")]
		   public string PRecordID {get;set;}

		   /// <summary>
		   /// Desc:订单记录ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OrderRecordID")]
		   public string OrderRecordID {get;set;}

		   /// <summary>
		   /// Desc:订单记录ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SourceID")]
		   public string SourceID {get;set;}

		   /// <summary>
		   /// Desc:应付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayAmt")]
		   public decimal? PayAmt {get;set;}

		   /// <summary>
		   /// Desc:冲抵应付金额
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="BackAmt")]
		   public decimal? BackAmt {get;set;}

		   /// <summary>
		   /// Desc:已经付款金额
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PaiedAmt")]
		   public decimal? PaiedAmt {get;set;}

		   /// <summary>
		   /// Desc:应付运费
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayShipAmt")]
		   public decimal? PayShipAmt {get;set;}

		   /// <summary>
		   /// Desc:实付运费
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PaidShipAmt")]
		   public decimal? PaidShipAmt {get;set;}

		   /// <summary>
		   /// Desc:本次合并支付应扣折扣
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayDiscountAmt")]
		   public decimal? PayDiscountAmt {get;set;}

		   /// <summary>
		   /// Desc:历次合并支付已扣折扣
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PaidDiscountAmt")]
		   public decimal? PaidDiscountAmt {get;set;}

		   /// <summary>
		   /// Desc:付款日期，同时应付款表中该字段才会更新
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PayDate")]
		   public DateTime? PayDate {get;set;}

		   /// <summary>
		   /// Desc:订单日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OrderDate")]
		   public DateTime? OrderDate {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Remark")]
		   public string Remark {get;set;}

		   /// <summary>
		   /// Desc:入账金额，入账时需更新此字段
		   /// Default:0
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TakeOutAmt")]
		   public decimal? TakeOutAmt {get;set;}

		   /// <summary>
		   /// Desc:入账日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TakeOutDate")]
		   public DateTime? TakeOutDate {get;set;}

		   /// <summary>
		   /// Desc:出账记录关联ID,记录哪一条出账记录,关联出账单号
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TakeBillRecordID")]
		   public string TakeBillRecordID {get;set;}

	}
}
