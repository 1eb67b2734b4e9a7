using System;
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("Amazon_FinancialEvents")]
	public partial class AmazonFinancialevents
	{
           /// <summary>
           /// Row type for the Amazon_FinancialEvents table. Each row is one amount line of a
           /// financial event, described by EventType, TransactionType, AmountType and
           /// AmountDescription, so a single order can appear in many rows, one per charge or fee.
           /// Amount is decimal? and signed values are kept as given, so a total for an order is
           /// the sum of its rows and the order in which they are read does not matter. A null
           /// Amount has to be skipped or treated as 0 on purpose, because in C# adding null to a
           /// decimal? makes the whole sum null. Amounts with different AmountCurrency values must
           /// not be added together. SellerID and MerchantId are separate columns, and nothing here
           /// links them to each other. StartDate and EndDate are stored next to PostedDate on
           /// every row, and nothing here checks that PostedDate falls between them. No unique key
           /// is declared apart from the identity ID, so loading the same events twice would
           /// duplicate rows unless the caller checks first. Every column other than ID starts as
           /// null.
           /// </summary>
           public AmazonFinancialevents(){


           }
           /// <summary>
           /// Desc:自动编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:销售用户ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:卖家ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MerchantId")]
           public string MerchantId {get;set;}

           /// <summary>
           /// Desc:EventType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EventType")]
           public string EventType {get;set;}
           /// <summary>
           /// Desc:AmazonOrderId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AmazonOrderId")]
           public string AmazonOrderId {get;set;}

           /// <summary>
           /// Desc:SellerOrderId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerOrderId")]
           public string SellerOrderId {get;set;}

           /// <summary>
           /// Desc:OrderItemId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderItemId")]
           public string OrderItemId {get;set;}

           /// <summary>
           /// Desc:OrderAdjustmentItemId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="OrderAdjustmentItemId")]
           public string OrderAdjustmentItemId {get;set;}

           /// <summary>
           /// Desc:MarketplaceName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MarketplaceName")]
           public string MarketplaceName {get;set;}

           /// <summary>
           /// Desc:MarketplaceId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MarketplaceId")]
           public string MarketplaceId {get;set;}

           /// <summary>
           /// Desc:FulfillmentChannel
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FulfillmentChannel")]
           public string FulfillmentChannel {get;set;}

           /// <summary>
           /// Desc:SalesChannel
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SalesChannel")]
           public string SalesChannel {get;set;}

           /// <summary>
           /// Desc:TransactionType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TransactionType")]
           public string TransactionType {get;set;}

           /// <summary>
           /// Desc:AmountType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AmountType")]
           public string AmountType {get;set;}

           /// <summary>
           /// Desc:AmountDescription
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AmountDescription")]
           public string AmountDescription {get;set;}

           /// <summary>
           /// Desc:Amount
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Amount")]
           public decimal? Amount {get;set;}

           /// <summary>
           /// Desc:AmountCurrency
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AmountCurrency")]
           public string AmountCurrency {get;set;}

           /// <summary>
           /// Desc:SellerSKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerSKU")]
           public string SellerSKU {get;set;}

           /// <summary>
           /// Desc:ASIN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ASIN")]
           public string ASIN {get;set;}

           /// <summary>
           /// Desc:FnSKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FnSKU")]
           public string FnSKU {get;set;}

           /// <summary>
           /// Desc:QuantityShipped
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="QuantityShipped")]
           public int? QuantityShipped {get;set;}

           /// <summary>
           /// Desc:PostedDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PostedDate")]
           public DateTime? PostedDate {get;set;}

           /// <summary>
           /// Desc:PromotionId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PromotionId")]
           public string PromotionId {get;set;}

           /// <summary>
           /// Desc:PromotionType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PromotionType")]
           public string PromotionType {get;set;}

           /// <summary>
           /// Desc:TaxCollectionModel
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="TaxCollectionModel")]
           public string TaxCollectionModel {get;set;}

           /// <summary>
           /// Desc:PaymentType
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PaymentType")]
           public string PaymentType {get;set;}

           /// <summary>
           /// Desc:InvoiceId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InvoiceId")]
           public string InvoiceId {get;set;}
           /// <summary>
           /// Desc:CouponId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CouponId")]
           public string CouponId {get;set;}

           /// <summary>
           /// Desc:StoreName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StoreName")]
           public string StoreName {get;set;}

           /// <summary>
           /// Desc:MarketplaceCountryCode
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="MarketplaceCountryCode")]
           public string MarketplaceCountryCode {get;set;}

           /// <summary>
           /// Desc:EventReason
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EventReason")]
           public string EventReason {get;set;}

           /// <summary>
           /// Desc:EventDescription
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EventDescription")]
           public string EventDescription {get;set;}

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
           /// Desc:StartDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="StartDate")]
           public DateTime? StartDate {get;set;}

           /// <summary>
           /// Desc:EndDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EndDate")]
           public DateTime? EndDate {get;set;}
    }
}
