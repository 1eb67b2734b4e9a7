using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EbayTransactions
    /// </summary>
    [SugarTable("EbayTransactions")]
    public class EbayTransactions
    {
        /// <summary>
        /// 系统订单编号
        /// </summary>
        [SugarColumn(ColumnName = "SaleUID", IsPrimaryKey = true, IsIdentity = true)]
        public int SaleUID { get; set; }
        /// <summary>
        /// 交易日期
        /// </summary>
        [SugarColumn(ColumnName = "TransTime")]
        public DateTime TransTime { get; set; }
        /// <summary>
        /// 卖家帐号
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 买家帐号
        /// </summary>
        [SugarColumn(ColumnName = "BuyerID")]
        public string BuyerID { get; set; }
        /// <summary>
        /// 买家EMAIL地址
        /// </summary>
        [SugarColumn(ColumnName = "BuyerEmail")]
        public string BuyerEmail { get; set; }
        /// <summary>
        /// 买家反馈积分
        /// </summary>
        [SugarColumn(ColumnName = "BuyerFeedback")]
        public int? BuyerFeedback { get; set; }
        /// <summary>
        /// eBay物品ID
        /// </summary>
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }
        /// <summary>
        /// eBay交易ID
        /// </summary>
        [SugarColumn(ColumnName = "TransID")]
        public string TransID { get; set; }
        /// <summary>
        /// eBay订单ID
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }
        /// <summary>
        /// 物流方式
        /// </summary>
        [SugarColumn(ColumnName = "SMID")]
        public int SMID { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        [SugarColumn(ColumnName = "AmountPaid")]
        public decimal? AmountPaid { get; set; }
        /// <summary>
        /// 付款币种,USD..
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// 产品上线站点,ebay.com...
        /// </summary>
        [SugarColumn(ColumnName = "ListingSite")]
        public string ListingSite { get; set; }
        /// <summary>
        /// 交易站点,ebay.com...
        /// </summary>
        [SugarColumn(ColumnName = "TransSite")]
        public string TransSite { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        [SugarColumn(ColumnName = "ItemTitle")]
        public string ItemTitle { get; set; }
        /// <summary>
        /// 产品售价
        /// </summary>
        [SugarColumn(ColumnName = "StartPrice")]
        public decimal StartPrice { get; set; }
        /// <summary>
        /// 产品币种,USD...
        /// </summary>
        [SugarColumn(ColumnName = "ItemCurrency")]
        public string ItemCurrency { get; set; }
        /// <summary>
        /// 交易类型-拍卖或一口价
        /// </summary>
        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }
        /// <summary>
        /// 交易数量
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int Quantity { get; set; }
        /// <summary>
        /// 发货方式代码
        /// </summary>
        [SugarColumn(ColumnName = "ShippingType")]
        public string ShippingType { get; set; }
        /// <summary>
        /// 交易时选择的运输方式
        /// </summary>
        [SugarColumn(ColumnName = "ShippingService")]
        public string ShippingService { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal ShippingFee { get; set; }
        /// <summary>
        /// 买家姓名
        /// </summary>
        [SugarColumn(ColumnName = "BuyerName")]
        public string BuyerName { get; set; }
        /// <summary>
        ///买家地址1
        /// </summary>
        [SugarColumn(ColumnName = "BuyerStreet1")]
        public string BuyerStreet1 { get; set; }
        /// <summary>
        /// 买家地址2
        /// </summary>
        [SugarColumn(ColumnName = "BuyerStreet2")]
        public string BuyerStreet2 { get; set; }
        /// <summary>
        /// 买家城市
        /// </summary>
        [SugarColumn(ColumnName = "BuyerCityName")]
        public string BuyerCityName { get; set; }
        /// <summary>
        /// 买家省份
        /// </summary>
        [SugarColumn(ColumnName = "BuyerProvince")]
        public string BuyerProvince { get; set; }
        /// <summary>
        /// 买家国家
        /// </summary>
        [SugarColumn(ColumnName = "BuyerCountry")]
        public string BuyerCountry { get; set; }
        /// <summary>
        /// 买家国家名称
        /// </summary>
        [SugarColumn(ColumnName = "BuyerCountryName")]
        public string BuyerCountryName { get; set; }
        /// <summary>
        /// 买家电话
        /// </summary>
        [SugarColumn(ColumnName = "BuyerPhone")]
        public string BuyerPhone { get; set; }
        /// <summary>
        /// 买家邮编
        /// </summary>
        [SugarColumn(ColumnName = "BuyerPostalCode")]
        public string BuyerPostalCode { get; set; }
        /// <summary>
        /// 是否已付款
        /// </summary>
        [SugarColumn(ColumnName = "Paid")]
        public string Paid { get; set; }
        /// <summary>
        /// 付款时间
        /// </summary>
        [SugarColumn(ColumnName = "PaidTime")]
        public DateTime? PaidTime { get; set; }
        /// <summary>
        /// 是否已经给买家好评
        /// </summary>
        [SugarColumn(ColumnName = "LeftFeedback")]
        public string LeftFeedback { get; set; }
        /// <summary>
        /// 是否已经收到买家好评
        /// </summary>
        [SugarColumn(ColumnName = "ReceivedFeedback")]
        public string ReceivedFeedback { get; set; }
        /// <summary>
        /// 反馈结果：1-优秀；2-尚可；3-中评；4-差评；5-值得怀疑；6-需求有误；7-买家未付款
        /// </summary>
        [SugarColumn(ColumnName = "FeedbackType")]
        public string FeedbackType { get; set; }
        /// <summary>
        /// 是否已经列发票
        /// </summary>
        [SugarColumn(ColumnName = "Invoiced")]
        public string Invoiced { get; set; }
        /// <summary>
        /// 发票时间
        /// </summary>
        [SugarColumn(ColumnName = "InvoicedTime")]
        public DateTime? InvoicedTime { get; set; }
        /// <summary>
        /// 是否已发货
        /// </summary>
        [SugarColumn(ColumnName = "Shipped")]
        public string Shipped { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        [SugarColumn(ColumnName = "ShippedTime")]
        public DateTime? ShippedTime { get; set; }
        /// <summary>
        /// 承运商
        /// </summary>
        [SugarColumn(ColumnName = "CarryService")]
        public string CarryService { get; set; }
        /// <summary>
        /// 跟踪号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 交易完成状态，0 Incomplete（未完成）， 1 Complete（完成）
        /// </summary>
        [SugarColumn(ColumnName = "CompleteStatus")]
        public string CompleteStatus { get; set; }
        /// <summary>
        /// 交易结账状态
        /// </summary>
        [SugarColumn(ColumnName = "CheckOutStatus")]
        public string CheckOutStatus { get; set; }
        /// <summary>
        /// 此项交易的FVF费
        /// </summary>
        [SugarColumn(ColumnName = "FinalValueFee")]
        public decimal? FinalValueFee { get; set; }

        /// <summary>
        /// 交易款项流向的参考资料
        /// </summary>
        [SugarColumn(ColumnName = "PayPalEmail")]
        public string PayPalEmail { get; set; }
        /// <summary>
        /// PayPal交易ID
        /// </summary>
        [SugarColumn(ColumnName = "PPPaymentId")]
        public string PPPaymentId { get; set; }
        /// <summary>
        /// PayPal付款金额
        /// </summary>
        [SugarColumn(ColumnName = "PPPayAmount")]
        public decimal? PPPayAmount { get; set; }
        /// <summary>
        /// PayPal费用
        /// </summary>
        [SugarColumn(ColumnName = "PPFee")]
        public decimal? PPFee { get; set; }

        /// <summary>
        /// 第一次交易的子库存编码
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// 库存产品名称
        /// </summary>
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }
        /// <summary>
        /// 用户自定义产品的单元标记
        /// </summary>
        [SugarColumn(ColumnName = "CustomLabel")]
        public string CustomLabel { get; set; }
        /// <summary>
        /// 交易导入时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 交易修改人
        /// </summary>
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        /// <summary>
        /// 交易最后修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 手续费
        /// </summary>
        [SugarColumn(ColumnName = "Handing")]
        public decimal? Handing { get; set; }
        /// <summary>
        /// 保险费
        /// </summary>
        [SugarColumn(ColumnName = "Insurance")]
        public decimal? Insurance { get; set; }
        /// <summary>
        /// 税金
        /// </summary>
        [SugarColumn(ColumnName = "Tax")]
        public decimal? Tax { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        [SugarColumn(ColumnName = "Comm")]
        public string Comm { get; set; }
        /// <summary>
        /// 订单是否被审核
        /// </summary>
        [SugarColumn(ColumnName = "OrderCheckStatus")]
        public string OrderCheckStatus { get; set; }
        /// <summary>
        /// 订单审核时间
        /// </summary>
        [SugarColumn(ColumnName = "OrderCheckTime")]
        public DateTime? OrderCheckTime { get; set; }
        /// <summary>
        /// 订单是否被下载
        /// </summary>
        [SugarColumn(ColumnName = "DownloadStatus")]
        public string DownloadStatus { get; set; }
        /// <summary>
        /// 下载时间
        /// </summary>
        [SugarColumn(ColumnName = "DownloadTime")]
        public DateTime? DownloadTime { get; set; }
        /// <summary>
        /// 交易最后修改时间
        /// </summary>
        [SugarColumn(ColumnName = "TransLastModiTime")]
        public DateTime TransLastModiTime { get; set; }
        /// <summary>
        /// 自定义状态
        /// </summary>
        [SugarColumn(ColumnName = "CustomStatus")]
        public string CustomStatus { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "NoteItem")]
        public string NoteItem { get; set; }
        /// <summary>
        /// 产品发出国家二字码
        /// </summary>
        [SugarColumn(ColumnName = "ItemLocationCountry")]
        public string ItemLocationCountry { get; set; }
        /// <summary>
        /// 跟踪号
        /// </summary>
        [SugarColumn(ColumnName = "TrackCode")]
        public string TrackCode { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// Ebay付款状态
        /// </summary>
        [SugarColumn(ColumnName = "eBayPaymentStatus")]
        public string EBayPaymentStatus { get; set; }

        #region 新增
        /// <summary>
        /// 买家留言
        /// </summary>
        [SugarColumn(ColumnName = "BuyerCheckoutMessage")]
        public string BuyerCheckoutMessage { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        [SugarColumn(ColumnName = "OrderStatus")]
        public string OrderStatus { get; set; }
        /// <summary>
        /// 付款状态
        /// </summary>
        [SugarColumn(ColumnName = "PaymentStatus")]
        public string PaymentStatus { get; set; }
        /// <summary>
        /// 取消售后状态
        /// </summary>
        [SugarColumn(ColumnName = "CancelStatus")]
        public string CancelStatus { get; set; }
        /// <summary>
        /// 退款状态
        /// </summary>
        [SugarColumn(ColumnName = "RefundStatus")]
        public string RefundStatus { get; set; }
        /// <summary>
        /// 原始交易编码
        /// </summary>
        [SugarColumn(ColumnName = "OriginalOrderID")]
        public string OriginalOrderID { get; set; }
        #endregion
    }
}
