using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FinancialProfitReport")]
    public partial class AmazonFinancialprofitreport
    {
        /// <summary>
        /// Row type for the Amazon_FinancialProfitReport table, one profit line per order within a
        /// generation task. TaskID is a non-nullable int that ties the row to an
        /// AmazonFinancialprofittask ID, but no foreign key is declared here, and an unset TaskID
        /// stays 0. Every amount is decimal?, so a missing fee is null rather than 0, and any sum
        /// over these columns has to replace null explicitly. Adding null to a decimal? makes the
        /// whole result null. The amounts named after marketplace fees share AmountCurrency, while
        /// TotalPurchaseRMB and ProfitRMB are kept in a separate currency column set, so the two
        /// groups should not be mixed without a conversion. ProfitRate is stored as a value, and
        /// the scale used for it is not fixed here. The Sku, Qty and Price columns have no
        /// description in their summaries. Qty is int?, and Sku is mapped to the lower-case column
        /// "sku".
        /// </summary>
        public AmazonFinancialprofitreport()
        {


        }
        /// <summary>
        /// Desc:自动编号
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:任务ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "TaskID")]
        public int TaskID { get; set; }

        /// <summary>
        /// Desc:销售用户ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:订单号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:商品名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductTitle")]
        public string ProductTitle { get; set; }

        /// <summary>
        /// Desc:商品货值
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalProductCharges")]
        public decimal? TotalProductCharges { get; set; }

        /// <summary>
        /// Desc:运费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }

        /// <summary>
        /// Desc:亚马逊促销费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalPromotionalRebates")]
        public decimal? TotalPromotionalRebates { get; set; }

        /// <summary>
        /// Desc:亚马逊FBA运费+配送费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FBAFulfilmentFees")]
        public decimal? FBAFulfilmentFees { get; set; }

        /// <summary>
        /// Desc:亚马逊佣金
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Commission")]
        public decimal? Commission { get; set; }

        /// <summary>
        /// Desc:亚马逊运费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalShippingChargeback")]
        public decimal? TotalShippingChargeback { get; set; }

        /// <summary>
        /// Desc:亚马逊其他费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalAmazonFees")]
        public decimal? TotalAmazonFees { get; set; }

        /// <summary>
        /// Desc:亚马逊其他项目费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalOtherAmount")]
        public decimal? TotalOtherAmount { get; set; }

        /// <summary>
        /// Desc:退款金额
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalRefundAmount")]
        public decimal? TotalRefundAmount { get; set; }

        /// <summary>
        /// Desc:订单利润
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalOrderProfitAmount")]
        public decimal? TotalOrderProfitAmount { get; set; }

        /// <summary>
        /// Desc:ProfitAmount
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProfitAmount")]
        public decimal? ProfitAmount { get; set; }

        /// <summary>
        /// Desc:AmountCurrency
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AmountCurrency")]
        public string AmountCurrency { get; set; }

        /// <summary>
        /// Desc:FBM物流费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalFBMShippingFee")]
        public decimal? TotalFBMShippingFee { get; set; }

        /// <summary>
        /// Desc:总采购价
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalPurchaseRMB")]
        public decimal? TotalPurchaseRMB { get; set; }

        /// <summary>
        /// Desc:利润-人民币
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProfitRMB")]
        public decimal? ProfitRMB { get; set; }

        /// <summary>
        /// Desc:利润率
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProfitRate")]
        public decimal? ProfitRate { get; set; }

        /// <summary>
        /// Desc:订单类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderType")]
        public string OrderType { get; set; }

        /// <summary>
        /// Desc:礼品包装费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GiftWrapFee")]
        public decimal? GiftWrapFee { get; set; }

        /// <summary>
        /// Desc:其它费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherFee")]
        public decimal? OtherFee { get; set; }

        /// <summary>
        /// Desc:亚马逊FBA运费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalFBAShippingFee")]
        public decimal? TotalFBAShippingFee { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
    }
}
