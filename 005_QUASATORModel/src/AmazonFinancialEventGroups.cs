using System;
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("Amazon_FinancialEventGroups")]
	public partial class AmazonFinancialeventgroups
	{
           /// <summary>
           /// Row type for the Amazon_FinancialEventGroups table, one settlement group per row.
           /// Money columns are decimal?, which avoids the rounding errors of binary floating
           /// point, and null means the amount was not supplied, not zero. Each amount sits next to
           /// its own currency column: OriginalTotal with Currency, ConvertedTotal with
           /// ConvertedTotalCurrency, BeginningBalance with BeginningBalanceCurrency. An amount is
           /// only meaningful together with its currency, and totals are comparable only within the
           /// same currency. The group start and end times are stored twice, once as plain values
           /// and once in the UTC columns, and nothing here keeps the two pairs consistent, so code
           /// should read one pair consistently. FinancialEventGroupId is a nullable string and not
           /// a declared key, so deduplication has to be done outside this mapping. The row's own
           /// key is the database-assigned ID.
           /// </summary>
           public AmazonFinancialeventgroups(){


           }
  			/// <summary>
			/// Desc:自动编号
			/// Default:
			/// Nullable:False
			/// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:店铺ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MerchantID")]
           public string MerchantID {get;set;}

           /// <summary>
           /// Desc:市场名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MarketPlaceName")]
           public string MarketPlaceName {get;set;}

           /// <summary>
           /// Desc:FinancialEventGroupId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FinancialEventGroupId")]
           public string FinancialEventGroupId {get;set;}

           /// <summary>
           /// Desc:ProcessingStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ProcessingStatus")]
           public string ProcessingStatus {get;set;}

           /// <summary>
           /// Desc:FundTransferStatus
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FundTransferStatus")]
           public string FundTransferStatus {get;set;}

           /// <summary>
           /// Desc:OriginalTotal
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OriginalTotal")]
           public decimal? OriginalTotal {get;set;}

           /// <summary>
           /// Desc:Currency
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Currency")]
           public string Currency {get;set;}

           /// <summary>
           /// Desc:ConvertedTotal
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ConvertedTotal")]
           public decimal? ConvertedTotal {get;set;}

           /// <summary>
           /// Desc:ConvertedTotalCurrency
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ConvertedTotalCurrency")]
           public string ConvertedTotalCurrency {get;set;}

           /// <summary>
           /// Desc:FundTransferDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FundTransferDate")]
           public DateTime? FundTransferDate {get;set;}

           /// <summary>
           /// Desc:TraceId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TraceId")]
           public string TraceId {get;set;}
           /// <summary>
           /// Desc:AccountTail
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AccountTail")]
           public string AccountTail {get;set;}

           /// <summary>
           /// Desc:BeginningBalance
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BeginningBalance")]
           public decimal? BeginningBalance {get;set;}

           /// <summary>
           /// Desc:BeginningBalanceCurrency
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="BeginningBalanceCurrency")]
           public string BeginningBalanceCurrency {get;set;}

           /// <summary>
           /// Desc:FinancialEventGroupStart
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FinancialEventGroupStart")]
           public DateTime? FinancialEventGroupStart {get;set;}

           /// <summary>
           /// Desc:FinancialEventGroupEnd
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FinancialEventGroupEnd")]
           public DateTime? FinancialEventGroupEnd {get;set;}

           /// <summary>
           /// Desc:FinancialEventGroupStartUTC
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FinancialEventGroupStartUTC")]
           public DateTime? FinancialEventGroupStartUTC {get;set;}

           /// <summary>
           /// Desc:FinancialEventGroupEndUTC
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FinancialEventGroupEndUTC")]
           public DateTime? FinancialEventGroupEndUTC {get;set;}

           /// <summary>
           /// Desc:InputDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           /// <summary>
           /// Desc:InputUserID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           /// <summary>
           /// Desc:UpdateTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:UpdateUserID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}
    }
}
