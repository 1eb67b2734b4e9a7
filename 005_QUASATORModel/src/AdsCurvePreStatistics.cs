using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///广告数据统计表__广告曲线预览专用
	///</summary>
	[SugarTable("AdsCurvePreStatistics")]
	public partial class AdsCurvePreStatistics
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. ID is an identity key, so
		   /// SqlSugar leaves it out on insert and the database assigns it. SellerID, ReportDate,
		   /// SalesAmount, SalesQty and Cost are non-nullable value columns. A new object left
		   /// unset therefore writes ReportDate as DateTime.MinValue and zero for the numbers.
		   /// DateTime.MinValue falls outside the range of a SQL Server datetime column, so
		   /// ReportDate must be set before inserting. ACoS is nullable. A ratio of cost to sales
		   /// cannot be formed when SalesAmount is 0, so null is the natural result in that case.
		   /// For example, Cost 25 against SalesAmount 100 gives 0.25. LastUpdteTime is written
		   /// with its own spelling and gets getdate() only when the database supplies the value.
		   /// </summary>
		   public AdsCurvePreStatistics(){


		   }
		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:卖家ID
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="SellerID")]
		   public string SellerID {get;set;}

		   /// <summary>
		   /// Desc:报告日期
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="ReportDate")]
		   public DateTime ReportDate {get;set;}

		   /// <summary>
		   /// Desc:销售额
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="SalesAmount")]
		   public decimal SalesAmount {get;set;}

		   /// <summary>
		   /// Desc:销售单数
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="SalesQty")]
		   public int SalesQty {get;set;}

		   /// <summary>
		   /// Desc:竞价成本
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="Cost")]
		   public decimal Cost {get;set;}

		   /// <summary>
		   /// Desc:AdvertisingCostOfSales
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ACoS")]
		   public decimal? ACoS {get;set;}

		   /// <summary>
		   /// Desc:当天[SalesSystem_DW].dbo.[AmzReport_OrdersByDateRangeByAdv]的AutoID最大值对应的InputDate
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CurMaxInputDate")]
		   public DateTime? CurMaxInputDate {get;set;}

		   /// <summary>
		   /// Desc:[SalesSystem_DW].dbo.[AmzReport_OrdersByDate]的AutoID最大值
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="CurMaxAutoID")]
		   public long? CurMaxAutoID {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:getdate()
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="LastUpdteTime")]
		   public DateTime LastUpdteTime {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="LastUpdateUserID")]
		   public string LastUpdateUserID {get;set;}

	}
}
