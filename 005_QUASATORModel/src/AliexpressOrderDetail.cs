using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one order line (sub-order) to AliExpress_Order_Detail, which has its own identity ID.
    /// The link to the parent order is the OrderID string only; no foreign key or navigation
    /// property is declared here, so matching lines to an AliexpressOrder must be done by comparing
    /// OrderID values. ChildId identifies the sub-order within that order. By its Desc,
    /// TotalProductAmount is the unit price times the quantity; for example a ProductUnitPrice of
    /// 3.45 with a ProductCount of 2 gives 6.90. Because both ProductUnitPrice and ProductCount are
    /// nullable, that product can be null. The line-level LogisticsAmount may be an estimate when
    /// no shipment has been made yet, so it can differ from the freight stored on the order.
    /// FreightCommitDay and GoodsPrepareTime are stored as int? counts, whereas DeliveryTime is
    /// kept as a string, so it is not parsed into a date here.
    /// </summary>
    [SugarTable("AliExpress_Order_Detail")]
    public class AliexpressOrderDetail
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:是否可以发起纠纷
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CanSubmitIssue")]
        public bool? CanSubmitIssue { get; set; }

        /// <summary>
        /// Desc:子订单ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ChildId")]
        public string ChildId { get; set; }

        /// <summary>
        /// Desc:订单号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:送货时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DeliveryTime")]
        public string DeliveryTime { get; set; }

        /// <summary>
        /// Desc:运输时限（天数）
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FreightCommitDay")]
        public int? FreightCommitDay { get; set; }

        /// <summary>
        /// Desc:备货时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GoodsPrepareTime")]
        public int? GoodsPrepareTime { get; set; }

        /// <summary>
        /// Desc:纠纷状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IssueStatus")]
        public string IssueStatus { get; set; }

        /// <summary>
        /// Desc:订单运费(未执行物流，此处返回估算值) ，double，如：0.23。 物流金额是指，买家选择的物流服务的总运费金额（在“我发货”页面的“查看费用”中可看到），不含美国关税。
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsAmount")]
        public decimal? LogisticsAmount { get; set; }

        /// <summary>
        /// Desc:物流币种
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsCurrency")]
        public string LogisticsCurrency { get; set; }

        /// <summary>
        /// Desc:物流服务名称如:China Post Registered Air Mail
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsServiceName")]
        public string LogisticsServiceName { get; set; }

        /// <summary>
        /// Desc:物流服务类型（如果类型为EMS国际=EMS标准，表示等于EMS标准）
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsType")]
        public string LogisticsType { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Memo")]
        public string Memo { get; set; }

        /// <summary>
        /// Desc:orderId为105开头的旧订单是否使用了卖家保障的速卖通三倍退款协议
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MoneyBack3x")]
        public bool? MoneyBack3x { get; set; }

        /// <summary>
        /// Desc:产品数量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductCount")]
        public int? ProductCount { get; set; }

        /// <summary>
        /// Desc:产品ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductId")]
        public string ProductId { get; set; }

        /// <summary>
        /// Desc:产品图片路径
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductImgUrl")]
        public string ProductImgUrl { get; set; }

        /// <summary>
        /// Desc:产品标题
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Desc:销售快照路径
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductSnapUrl")]
        public string ProductSnapUrl { get; set; }

        /// <summary>
        /// Desc:产品单位 英文
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductUnit")]
        public string ProductUnit { get; set; }

        /// <summary>
        /// Desc:产品单价，BigDecimal，如：3.45
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductUnitPrice")]
        public decimal? ProductUnitPrice { get; set; }

        /// <summary>
        /// Desc:产品单价币种
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductUnitCurrency")]
        public string ProductUnitCurrency { get; set; }

        /// <summary>
        /// Desc:卖家名字firstname（顺丰到付客户支持）
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerSignerFirstName")]
        public string SellerSignerFirstName { get; set; }

        /// <summary>
        /// Desc:卖家名字lastname（顺丰到付客户支持）
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerSignerLastName")]
        public string SellerSignerLastName { get; set; }

        /// <summary>
        /// Desc:子订单展示状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShowStatus")]
        public string ShowStatus { get; set; }

        /// <summary>
        /// Desc:OP_OMS_SKU字符串形式
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SkuCode")]
        public string SkuCode { get; set; }

        /// <summary>
        /// Desc:子订单状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SonOrderStatus")]
        public string SonOrderStatus { get; set; }

        /// <summary>
        /// Desc:订单支付货币，金额=订单金额*数量，BigDecimal，如：3.45
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalProductAmount")]
        public decimal? TotalProductAmount { get; set; }

        /// <summary>
        /// Desc:订单支付货币
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalProductCurrency")]
        public string TotalProductCurrency { get; set; }

    }
}
