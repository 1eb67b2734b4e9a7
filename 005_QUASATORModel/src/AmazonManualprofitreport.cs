using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///亚马逊手工SKU月利润统计
    ///</summary>
    [SugarTable("Amazon_ManualProfitReport")]
    public class AmazonManualprofitreport
    {
           /// <summary>
           /// Empty constructor. Every nullable member starts as null, so a null amount means "not
           /// filled in", not zero. In C#, adding a null decimal? to a value gives null (for
           /// example 10m + null is null), so code that totals these fields has to coalesce each
           /// one first.
           /// </summary>
           public AmazonManualprofitreport(){


           }

            /// <summary>
            /// The database assigns this identity key and SqlSugar leaves it out of inserts. It
            /// means nothing until the row has been saved.
            /// </summary>
            [SugarColumn(ColumnName="ID" ,IsPrimaryKey = true, IsIdentity = true)]
             public int ID { get; set; }

            /// <summary>
            /// Desc:利润统计任务ID
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="TaskID")]
            public int TaskID { get; set; }

            /// <summary>
            /// Desc:卖家ID
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SellerID")]
            public string SellerID { get; set; }

            /// <summary>
            /// Desc:订单编码
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="OrderID")]
            public string OrderID { get; set; }

            /// <summary>
            /// Desc:产品标题
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProductTitle")]
            public string ProductTitle { get; set; }

            /// <summary>
            /// Desc:产品价格(包括礼品包装费用，但不包括配送费、发票抬头费、运费或折扣)
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalProductCharges")]
            public decimal? TotalProductCharges { get; set; }

            /// <summary>
            /// Desc:配送费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ShippingFee")]
            public decimal? ShippingFee { get; set; }

            /// <summary>
            /// Desc:在购物车和第三方站点显示的基于价格的折扣
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalPromotionalRebates")]
            public decimal? TotalPromotionalRebates { get; set; }

            /// <summary>
            /// Desc:亚马逊配送和客户服务费;产品价格为免费产品时为零
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAFulfilmentFees")]
            public decimal? FBAFulfilmentFees { get; set; }

            /// <summary>
            /// Desc:卖家收取的佣金。产品价格为免费产品时该值为零。
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Commission")]
            public decimal? Commission { get; set; }

            /// <summary>
            /// Desc:配送费回扣
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalShippingChargeback")]
            public decimal? TotalShippingChargeback { get; set; }

            /// <summary>
            /// Desc:订单总金额-亚马逊费用
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalAmazonFees")]
            public decimal? TotalAmazonFees { get; set; }

            /// <summary>
            /// Desc:其他金额
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalOtherAmount")]
            public decimal? TotalOtherAmount { get; set; }

            /// <summary>
            /// Desc:该订单退款金额
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalRefundAmount")]
            public decimal? TotalRefundAmount { get; set; }

            /// <summary>
            /// Desc:订单总利润-退款金额
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalOrderProfitAmount")]
            public decimal? TotalOrderProfitAmount { get; set; }

            /// <summary>
            /// Desc:利润
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProfitAmount")]
            public decimal? ProfitAmount { get; set; }

            /// <summary>
            /// Desc:finanicalevents中的
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AmountCurrency")]
            public string AmountCurrency { get; set; }

            /// <summary>
            /// Desc:FBM订单配送费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalFBMShippingFee")]
            public decimal? TotalFBMShippingFee { get; set; }

            /// <summary>
            /// Desc:总的成本价RMB
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalPurchaseRMB")]
            public decimal? TotalPurchaseRMB { get; set; }

            /// <summary>
            /// Desc:利润-订单总成本-订单收入总税费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProfitRMB")]
            public decimal? ProfitRMB { get; set; }

            /// <summary>
            /// Desc:利润百分比
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProfitRate")]
            public decimal? ProfitRate { get; set; }

            /// <summary>
            /// Desc:订单类型;FBA OR FBM
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="OrderType")]
            public string OrderType { get; set; }

            /// <summary>
            /// Desc:礼品包装
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="GiftWrapFee")]
            public decimal? GiftWrapFee { get; set; }

            /// <summary>
            /// Desc:其他费用
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="OtherFee")]
            public decimal? OtherFee { get; set; }

            /// <summary>
            /// Desc:FBA实发运费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TotalFBAShippingFee")]
            public decimal? TotalFBAShippingFee { get; set; }

            /// <summary>
            /// Desc:全称SELLERSKU，该订单卖家SKU
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="sku")]
            public string Sku { get; set; }

            /// <summary>
            /// Desc:售卖数量
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Qty")]
            public int? Qty { get; set; }

            /// <summary>
            /// Desc:售卖价格
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Price")]
            public decimal? Price { get; set; }

            /// <summary>
            /// Desc:订单包裹发货编码
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ShipmentID")]
            public string ShipmentID { get; set; }

            /// <summary>
            /// Desc:包裹到达亚马逊仓库时间
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ArriveDate")]
            public DateTime? ArriveDate { get; set; }

            /// <summary>
            /// Desc:货运商名称
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="CarrierName")]
            public string CarrierName { get; set; }
    }
}
