using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Amazon FBA 出库记录
    /// </summary>
    [SugarTable("FBAStoreOut")]
    public class FBAStoreOut
    {
        /// <summary>
        /// amazon物流批次号
        ///- 当InputSystem=Amazon时，RecordID为amazon物流批次号；
        ///- 当InputSystem=9999自建ERP时，自动生成RecordID
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public  String RecordID { get; set; }

        /// <summary>
        /// 对应Amazon系统的ShipmentID
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentID")]
        public String ShipmentID { get; set; }

        /// <summary>
        /// 发出方仓库
        /// </summary>
        [SugarColumn(ColumnName = "OutStoreID")]
        public String OutStoreID { get; set; }

        /// <summary>
        /// 目标仓库
        /// </summary>
        [SugarColumn(ColumnName = "InStoreID")]
        public String InStoreID { get; set; }

        /// <summary>
        /// FBA发送账户SellerId
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public String SellerID { get; set; }

        /// <summary>
        /// 物流方式
        ///- Road：陆运
        ///- Ocean：海运
        ///- Air：空运
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMode")]
        public String ShippingMode { get; set; }

        /// <summary>
        ///
        ///物流单号
        /// </summary>
        [SugarColumn(ColumnName = "TrackingNumber")]
        public String TrackingNumber { get; set; }

        /// <summary>
        /// 入库日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 系统录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public String InputUserID { get; set; }

        /// <summary>
        /// 上次出库操作人
        /// </summary>
        [SugarColumn(ColumnName = "LastOutStoreUserID")]
        public String LastOutStoreUserID { get; set; }

        /// <summary>
        /// 上次出库操作时间
        /// </summary>
        [SugarColumn(ColumnName = "LastOutStoreDate")]
        public DateTime? LastOutStoreDate { get; set; }

        /// <summary>
        /// 本记录备案人
        /// </summary>
        [SugarColumn(ColumnName = "LastInStoreUserID")]
        public String LastInStoreUserID { get; set; }

        /// <summary>
        /// 本记录备案时间
        /// </summary>
        [SugarColumn(ColumnName = "LastInStoreDate")]
        public DateTime? LastInStoreDate { get; set; }

        /// <summary>
        /// 头程运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }

        /// <summary>
        /// 头程运费币别
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public String Currency { get; set; }

		/// <summary>
        /// 箱数
        /// </summary>
        [SugarColumn(ColumnName = "BoxCount")]
        public int? BoxCount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public String Remark { get; set; }

        /// <summary>
        /// 该批次是否有效，Y有效，N删除
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public String IsValid { get; set; }

        /// <summary>
        /// fba货件名
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentName")]
        public String ShipmentName { get; set; }

        /// <summary>
        /// 货件箱贴类型
        ///- SELLER_LABEL 卖家标签
        ///- AMAZON_LABEL_ONLY 亚马逊标签 or NONE
        ///- AMAZON_LABEL_PREFERRED 亚马逊标签 or 卖家标签
        /// </summary>
        [SugarColumn(ColumnName = "LabelPrepType")]
        public String LabelPrepType { get; set; }

        /// <summary>
        /// 是否需要装箱时贴箱标签
        ///true 备货已完成，需要制作箱内的商品数量信息
        ///false 备货已完成，不需要制作箱内的商品数量信息
        /// </summary>
        [SugarColumn(ColumnName = "AreCasesRequired")]
        public bool? AreCasesRequired { get; set; }

        /// <summary>
        /// 货件当前状态
        ///- WORKING：进一步编辑
        ///- SHIPPED：已经放出
        ///- RECEIVING：已收到
        ///- CANCELLED：已取消
        ///- DELETED：已删除
        ///- CLOSED：已关闭
        ///- ERROR：分录错误
        ///- IN_TRANSIT：已运送
        ///- DELIVERED：已送达
        ///- CHECKED_IN： 在配送中心
        ///- RECEIVING： 已接收
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentStatus")]
        public String ShipmentStatus { get; set; }

        /// <summary>
        /// FBA仓库实际接收时间
        /// </summary>
        [SugarColumn(ColumnName = "FBAStoreReceivedTime")]
        public DateTime? FBAStoreReceivedTime { get; set; }

        /// <summary>
        /// 实重/体积(公斤)
        /// </summary>
        [SugarColumn(ColumnName = "AllocationShippingFeeType")]
        public String AllocationShippingFeeType { get; set; }

        /// <summary>
        /// 最终实重
        /// </summary>
        [SugarColumn(ColumnName = "BalanceWeight")]
        public decimal? BalanceWeight { get; set; }

        /// <summary>
        /// 关税
        /// </summary>
        [SugarColumn(ColumnName = "TaxFee")]
        public decimal? TaxFee { get; set; }

		/// <summary>
        /// 杂费
        /// </summary>
        [SugarColumn(ColumnName = "IncidentalsFee")]
        public decimal? IncidentalsFee { get; set; }

        /// <summary>
        /// 其他
        /// </summary>
        [SugarColumn(ColumnName = "OtherFee")]
        public decimal? OtherFee { get; set; }

        /// <summary>
        /// 预计到达时间
        /// </summary>
        [SugarColumn(ColumnName = "FBAStoreReceivedTimeForecast")]
        public DateTime? FBAStoreReceivedTimeForecast { get; set; }

        /// <summary>
        /// 运输公司
        /// </summary>
        [SugarColumn(ColumnName = "CarrierName")]
        public string CarrierName { get; set; }

        /// <summary>
        /// 结算重量（公斤）
        /// </summary>
        [SugarColumn(ColumnName = "SettlementVolume")]
        public decimal? SettlementVolume { get; set; }

        /// <summary>
        /// 对账人
        /// </summary>
        [SugarColumn(ColumnName = "CheckAccountUserID")]
        public string CheckAccountUserID { get; set; }

		/// <summary>
        /// 对账时间
        /// </summary>
        [SugarColumn(ColumnName = "CheckAccountDate")]
        public DateTime? CheckAccountDate { get; set; }

        /// <summary>
        /// 发票号码
        /// </summary>
        [SugarColumn(ColumnName = "InvoiceNum")]
        public string InvoiceNum { get; set; }

        /// <summary>
        /// Typed as a string, not a bool, so any check must compare against the exact stored text
        /// and also allow for null on older or hand-entered rows. No value set is fixed here.
        /// Unlike the numeric status columns beside it, it cannot be range-checked by type.
        /// ShipmentType on this record is also a string, while the task's ShipmentType is an int,
        /// so copying one to the other needs an explicit conversion.
        /// </summary>
        [SugarColumn(ColumnName = "IsSystemCreate")]
        public string IsSystemCreate { get; set; }

        /// <summary>
        /// 地址ID
        /// </summary>
        [SugarColumn(ColumnName = "AddressID")]
        public int? AddressID { get; set; }

        /// <summary>
        /// 0=WORKING
        /// 1=READY_TO_SHIP
        /// </summary>
        [SugarColumn(ColumnName = "PackingStatus")]
        public int PackingStatus { get; set; }

        /// <summary>
        /// 物流方案设置状态-文本输入
        /// </summary>
        [SugarColumn(ColumnName = "TransportDetailInput")]
        public string TransportDetailInput { get; set; }

        /// <summary>
        /// 0=亚马逊物流
        /// 1=支持的多式联运
        /// 2=非兼容的设备
        /// </summary>
        [SugarColumn(ColumnName = "IsPartnered")]
        public int? IsPartnered { get; set; }

        /// <summary>
        /// 0=亚马逊配送“Amazon-Partnered-Carrier”
        /// 1=支持货件物流“Non-Partnered-LTL-carrier
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentType")]
        public string ShipmentType { get; set; }

        /// <summary>
        /// feed信息提交状态
        ///1=信息已提交
        ///2=未提交信息
        /// </summary>
        [SugarColumn(ColumnName = "FeedStatus")]
        public int? FeedStatus { get; set; }

        /// <summary>
        /// Feed提交报表ID
        /// </summary>
        [SugarColumn(ColumnName = "FeedSubmissionId")]
        public string FeedSubmissionId { get; set; }

        /// <summary>
        /// feed备注
        /// </summary>
        [SugarColumn(ColumnName = "FeddRemark")]
        public string FeddRemark { get; set; }

        /// <summary>
        /// 备货计划ID
        /// </summary>
        [SugarColumn(ColumnName = "PrePlanID")]
        public string PrePlanID { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        [SugarColumn(ColumnName = "SCheckUserID")]
        public string SCheckUserID { get; set; }

        /// <summary>
        /// 审核发货单时间
        /// </summary>
        [SugarColumn(ColumnName = "SCheckDate")]
        public DateTime? SCheckDate { get; set; }

        /// <summary>
        /// 打印纸箱操作人ID
        /// </summary>
        [SugarColumn(ColumnName = "PrintCartonUserID")]
        public string PrintCartonUserID { get; set; }

        /// <summary>
        /// 打印纸箱操作时间
        /// </summary>
        [SugarColumn(ColumnName = "PrintCartonDate")]
        public DateTime? PrintCartonDate { get; set; }

        /// <summary>
        /// 打印面单操作人ID
        /// </summary>
        [SugarColumn(ColumnName = "PrintLabelUserID")]
        public string PrintLabelUserID { get; set; }

        /// <summary>
        /// 打印面单操作时间
        /// </summary>
        [SugarColumn(ColumnName = "PrintLabelDate")]
        public DateTime? PrintLabelDate { get; set; }

        /// <summary>
        /// 0普通，1优先
        /// </summary>
        [SugarColumn(ColumnName = "UrgencyOrder")]
        public int? UrgencyOrder { get; set; }

        /// <summary>
        /// ShipmentCenterCode（使用Z开头的，不用导数量）
        ///通过本标识检索装箱中的最后一次更改记录的ConfirmStaffCode，
        ///如果有记录则代表该笔装箱中的发货单为装箱发货
        ///如果没记录则参考此标识，如果＝ShipmentCenterCode则代表该笔装箱发货单为直接下架发货
        ///如果标识＝缺货地，则代表该笔装箱发货单为等待下架发货（spotfba上检索不到此标识）
        /// </summary>
        [SugarColumn(ColumnName = "ReferenceID")]
        public string ReferenceID { get; set; }

        /// <summary>
        /// 箱子来源·
        ///US-stock(美国库存发货，不要导数量）
        ///FBA-stock ⽆库存发货（数量按SKU填写）
        /// </summary>
        [SugarColumn(ColumnName = "IntendedBoxSource")]
        public string IntendedBoxSource { get; set; }

        /// <summary>
        /// 装箱方式·
        ///Standard（非combine装箱）
        ///CONFIRMED_FIELDS_ONLY(指定数量的合并装箱---配置Case box的不用传数量)
        ///CONFIRMED_FIELDS_AND_STAGED_FIELDS(不指定数量的合并装箱---配置Case box的不用传数量)
        /// </summary>
        [SugarColumn(ColumnName = "PackingType")]
        public string PackingType { get; set; }

        /// <summary>
        /// 发布快递公司
        /// </summary>
        [SugarColumn(ColumnName = "PublishCarrierName")]
        public string PublishCarrierName { get; set; }

        /// <summary>
        /// 装箱时间
        /// </summary>
        [SugarColumn(ColumnName = "PackingTime")]
        public DateTime? PackingTime { get; set; }

		/// <summary>
        /// 是否已经导出发票,YES已导出，NO未导出
        /// </summary>
        [SugarColumn(ColumnName = "IsExportInvoice")]
        public string IsExportInvoice { get; set; }
        /// <summary>
        ///物流方案设置状态-卡派号设置
        /// </summary>
        [SugarColumn(ColumnName = "SellerFreightClass")]
        public string SellerFreightClass { get; set; }

		/// <summary>
        /// 卖家准备货物日期
        /// </summary>
        [SugarColumn(ColumnName = "FreightReadyDate")]
        public DateTime? FreightReadyDate { get; set; }
		
		/// <summary>
        /// 卖家申报价格
        /// </summary>
        [SugarColumn(ColumnName = "SellerDeclaredValue")]
        public decimal? SellerDeclaredValue { get; set; }

        /// <summary>
        /// 物流方案设置状态-支持的联运设置
        /// </summary>
        [SugarColumn(ColumnName = "ContactID")]
        public string ContactID { get; set; }

        /// <summary>
        /// 设置的支持的联运运单号，多个之前用&隔开
        /// </summary>
        [SugarColumn(ColumnName = "ProNumber")]
        public string ProNumber { get; set; }

		/// <summary>
        /// 亚马逊运单费
        /// </summary>
        [SugarColumn(ColumnName = "PartneredEstimate")]
        public decimal? PartneredEstimate { get; set; }

        /// <summary>
        /// 运单费币别
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyCode")]
        public string CurrencyCode { get; set; }

		/// <summary>
        /// 预计取货日期
        /// </summary>
        [SugarColumn(ColumnName = "PreviewPickupDate")]
        public DateTime? PreviewPickupDate { get; set; }

		/// <summary>
        /// 预计送到时间
        /// </summary>
        [SugarColumn(ColumnName = "PreviewDeliveryDate")]
        public DateTime? PreviewDeliveryDate { get; set; }

		/// <summary>
        /// 确认的截止日期
        /// </summary>
        [SugarColumn(ColumnName = "ConfirmDeadline")]
        public DateTime? ConfirmDeadline { get; set; }

		/// <summary>
        /// 无效的截止日期
        /// </summary>
        [SugarColumn(ColumnName = "VoidDeadline")]
        public DateTime? VoidDeadline { get; set; }

        /// <summary>
        /// 货件卡派号
        /// </summary>
        [SugarColumn(ColumnName = "PreviewFreightClass")]
        public string PreviewFreightClass { get; set; }

        /// <summary>
        /// 是否提交物流信息Y/N
        /// </summary>
        [SugarColumn(ColumnName = "IsBillOfLadingAvailable")]
        public string IsBillOfLadingAvailable { get; set; }

        /// <summary>
        /// EstimatedPending=预估待确认
        ///Confirmed=已确认
        ///PendingCompletion=预估确认已过期
        /// </summary>
        [SugarColumn(ColumnName = "TransportStatus")]
        public string TransportStatus { get; set; }

        /// <summary>
        ///单方装箱包装类型
        /// </summary>
        [SugarColumn(ColumnName = "UploadCartonType")]
        public string UploadCartonType { get; set; }


        /// <summary>
        /// 本地导入文件的路径
        /// </summary>
        [SugarColumn(ColumnName = "FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// 0 未提交
        ///1 提交失败
        ///2 提交成功
        ///3 同步中
        ///4 提交成功且同步完成
        /// </summary>
        [SugarColumn(ColumnName = "K3CloudStatus")]
        public int? K3CloudStatus { get; set; }

        /// <summary>
        /// 提交错误返回信息
        /// </summary>
        [SugarColumn(ColumnName = "K3CloudMsg")]
        public string K3CloudMsg { get; set; }
    }
}
