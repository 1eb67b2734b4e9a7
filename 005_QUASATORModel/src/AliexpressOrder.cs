using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("AliExpress_Order")]
    public class AliexpressOrder
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:erp店铺账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:订单号码,根据这个唯一确定-订单详情里订单号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:订单类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BizType")]
        public string BizType { get; set; }

        /// <summary>
        /// Desc:登录ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BuyerLoginId")]
        public string BuyerLoginId { get; set; }

        /// <summary>
        /// Desc:买家国际地址全称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BuyerSignerFullname")]
        public string BuyerSignerFullname { get; set; }

        /// <summary>
        /// Desc:冻结状态Pull：冻结
        /// normal：未冻结
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FrozenStatus")]
        public string FrozenStatus { get; set; }

        /// <summary>
        /// Desc:资金冻结[no_freeze/freeze]LaunchPayment:订单发起付款  PaySuccess:订单付款成功 WaitSellerSendGoods:等待卖家发货(仅货到付款)  SellerPartialSendGoods:卖家部分发货  SellerSendGoods:卖家已经发货所有商品  BuyerAcceptGoods:买家已经收货  FundProcessing:买家确认收货,放款处理后等待 FundNotPayFree:不需要放款 FundPaySuccess:放款成功 Finished:订单完成 InCancel:取消中订单(纠纷订单) InRiskControl:风控中订单
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FundStatus")]
        public string FundStatus { get; set; }

        /// <summary>
        /// Desc:订单创建时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// Desc:支付时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PayTime")]
        public DateTime? PayTime { get; set; }

        /// <summary>
        /// Desc:是否请求放款
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "HasRequestLoan")]
        public bool? HasRequestLoan { get; set; }

        /// <summary>
        /// Desc:最近一次纠纷状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IssueStatus")]
        public string IssueStatus { get; set; }

        /// <summary>
        /// Desc:距离发货超时剩余时间天
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LeftSendGoodDay")]
        public int? LeftSendGoodDay { get; set; }

        /// <summary>
        /// Desc:距离发货超时剩余时间小时
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LeftSendGoodHour")]
        public int? LeftSendGoodHour { get; set; }

        /// <summary>
        /// Desc:距离发货超时剩余时间分钟
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LeftSendGoodMin")]
        public int? LeftSendGoodMin { get; set; }

        /// <summary>
        /// Desc:订单状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderStatus")]
        public string OrderStatus { get; set; }

        /// <summary>
        /// Desc:支付总金额(订单金额+订单运费)，BigDecimal，如：3.45
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PayAmount")]
        public decimal? PayAmount { get; set; }

        /// <summary>
        /// Desc:币种
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PayCurrency")]
        public string PayCurrency { get; set; }

        /// <summary>
        /// Desc:付款方式
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PaymentType")]
        public string PaymentType { get; set; }

        /// <summary>
        /// Desc:卖家国际地址全称。详见Field参数。
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerSignerFullname")]
        public string SellerSignerFullname { get; set; }

        /// <summary>
        /// Desc:买家相对超时时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TimeoutLeftTime")]
        public string TimeoutLeftTime { get; set; }

        /// <summary>
        /// Desc:订单金额，BigDecimal，如：3.45
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderAmount")]
        public decimal? OrderAmount { get; set; }

        /// <summary>
        /// Desc:订单金额的币种
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OrderCurrency")]
        public string OrderCurrency { get; set; }

        /// <summary>
        /// Desc:订单运费(不包含跨境包邮费用),BigDecimal，如：3.45
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsAmount")]
        public decimal? LogisticsAmount { get; set; }

        /// <summary>
        /// Desc:币种
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogisticsCurrency")]
        public string LogisticsCurrency { get; set; }

        /// <summary>
        /// Desc:垫款状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LoanStatus")]
        public string LoanStatus { get; set; }

        /// <summary>
        /// Desc:订单最后修改时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ModifiedTime")]
        public DateTime? ModifiedTime { get; set; }

        /// <summary>
        /// Desc:买家邮箱地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BuyerEmail")]
        public string BuyerEmail { get; set; }

        /// <summary>
        /// Desc:买家所在国家
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// Desc:传真号行政代码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FaxArea")]
        public string FaxArea { get; set; }

        /// <summary>
        /// Desc:传真号国家代码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FaxCountry")]
        public string FaxCountry { get; set; }

        /// <summary>
        /// Desc:传真
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FaxNumber")]
        public string FaxNumber { get; set; }

        /// <summary>
        /// Desc:邮编
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Zip")]
        public string Zip { get; set; }

        /// <summary>
        /// Desc:地址1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Address2")]
        public string Address2 { get; set; }

        /// <summary>
        /// Desc:地址2
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DetailAddress")]
        public string DetailAddress { get; set; }

        /// <summary>
        /// Desc:城市
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "City")]
        public string City { get; set; }

        /// <summary>
        /// Desc:联系电话号码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PhoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Desc:州/省
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Province")]
        public string Province { get; set; }

        /// <summary>
        /// Desc:联系电话行政代码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PhoneArea")]
        public string PhoneArea { get; set; }

        /// <summary>
        /// Desc:联系电话国家代码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PhoneCountry")]
        public string PhoneCountry { get; set; }

        /// <summary>
        /// Desc:收件地址的联系人姓名
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ContactPerson")]
        public string ContactPerson { get; set; }

        /// <summary>
        /// Desc:收件地址的移动电话号码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MobileNo")]
        public string MobileNo { get; set; }

        /// <summary>
        /// Desc:子账号loginId
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerOperatorLoginId")]
        public string SellerOperatorLoginId { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:下载状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DownloadStatus")]
        public string DownloadStatus { get; set; }

        /// <summary>
        /// Desc:下载时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DownLoadTime")]
        public DateTime? DownLoadTime { get; set; }

    }
}
