using System;
using System.ComponentModel.DataAnnotations.Schema;
using SqlSugar; 

namespace QUASATOR.Model
{
    /// <summary>
    /// 表名:Shipstation_Orders,ShipStationAPI接口写入的订单表。
    /// </summary>
    [SugarTable("Shipstation_Orders")]
    public class ShipstationOrders
    {
        /// <summary>
        /// ID
        /// </summary> 
        [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        
        /// <summary>
        /// 公司id
        /// </summary>
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID  { get; set; }
        
        /// <summary>
        /// 交易编号,根据API获取订单的唯一编号,我们这里唯一
        /// </summary>
        [SugarColumn(ColumnName = "orderId")]
        public string OrderId  { get; set; }
        
        /// <summary>
        /// 订单号
        /// </summary>
        [SugarColumn(ColumnName = "orderNumber")]
        public string OrderNumber  { get; set; }
        
        /// <summary>
        /// 第三方ID
        /// </summary>
        [SugarColumn(ColumnName = "orderKey")]
        public string OrderKey  { get; set; }
        
        /// <summary>
        /// 订单日期
        /// </summary>
        [SugarColumn(ColumnName = "orderDate")]
        public DateTime?OrderDate  { get; set; }
        
        /// <summary>
        /// 创建日期
        /// </summary>
        [SugarColumn(ColumnName = "createDate")]
        public DateTime?CreateDate  { get; set; }
        
        /// <summary>
        /// 最后修改日期
        /// </summary>
        [SugarColumn(ColumnName = "modifyDate")]
        public DateTime?ModifyDate  { get; set; }
        
        /// <summary>
        /// 付款日期
        /// </summary>
        [SugarColumn(ColumnName = "paymentDate")]
        public DateTime?PaymentDate  { get; set; }
        
        /// <summary>
        /// 发货日期
        /// </summary>
        [SugarColumn(ColumnName = "shipByDate")]
        public DateTime?ShipByDate  { get; set; }
        
        /// <summary>
        /// (awaiting_payment, awaiting_shipment, shipped, on_hold, cancelled)
        /// </summary>
        [SugarColumn(ColumnName = "orderStatus")]
        public string OrderStatus  { get; set; }
        
        /// <summary>
        /// 买家用户id
        /// </summary>
        [SugarColumn(ColumnName = "customerId")]
        public string CustomerId  { get; set; }
        
        /// <summary>
        /// 买家username
        /// </summary>
        [SugarColumn(ColumnName = "customerUsername")]
        public string CustomerUsername  { get; set; }
        
        /// <summary>
        /// 买家邮箱地址
        /// </summary>
        [SugarColumn(ColumnName = "customerEmail")]
        public string CustomerEmail  { get; set; }
        
        /// <summary>
        /// 买家-billTo姓名
        /// </summary>
        [SugarColumn(ColumnName = "billname")]
        public string Billname  { get; set; }
        
        /// <summary>
        /// 买家-billAddress公司
        /// </summary>
        [SugarColumn(ColumnName = "billcompany")]
        public string Billcompany  { get; set; }
        
        /// <summary>
        /// 买家-billStreet
        /// </summary>
        [SugarColumn(ColumnName = "billstreet1")]
        public string Billstreet1  { get; set; }
        
        /// <summary>
        /// 买家-billStreet
        /// </summary>
        [SugarColumn(ColumnName = "billstreet2")]
        public string Billstreet2  { get; set; }
        
        /// <summary>
        /// 买家-billStreet
        /// </summary>
        [SugarColumn(ColumnName = "billstreet3")]
        public string Billstreet3  { get; set; }
        
        /// <summary>
        /// 买家-billCity
        /// </summary>
        [SugarColumn(ColumnName = "billcity")]
        public string Billcity  { get; set; }
        
        /// <summary>
        /// 买家-billState
        /// </summary>
        [SugarColumn(ColumnName = "billstate")]
        public string Billstate  { get; set; }
        
        /// <summary>
        /// 买家-billPostalCode
        /// </summary>
        [SugarColumn(ColumnName = "billpostalCode")]
        public string BillpostalCode  { get; set; }
        
        /// <summary>
        /// 买家-billcountry
        /// </summary>
        [SugarColumn(ColumnName = "billcountry")]
        public string Billcountry  { get; set; }
        
        /// <summary>
        /// 买家-billPhone
        /// </summary>
        [SugarColumn(ColumnName = "billphone")]
        public string Billphone  { get; set; }
        
        /// <summary>
        /// 买家-billResidential
        /// </summary>
        [SugarColumn(ColumnName = "billresidential")]
        public string Billresidential  { get; set; }
        
        /// <summary>
        /// 买家-billAddressVerified
        /// </summary>
        [SugarColumn(ColumnName = "billaddressVerified")]
        public string BilladdressVerified  { get; set; }
        
        /// <summary>
        /// 收件人-shipTo姓名
        /// </summary>
        [SugarColumn(ColumnName = "shipname")]
        public string Shipname  { get; set; }
        
        /// <summary>
        /// 收件人-shipAddress公司
        /// </summary>
        [SugarColumn(ColumnName = "shipcompany")]
        public string Shipcompany  { get; set; }
        
        /// <summary>
        /// 收件人-shipStreet
        /// </summary>
        [SugarColumn(ColumnName = "shipstreet1")]
        public string Shipstreet1  { get; set; }
        
        /// <summary>
        /// 收件人-shipStreet
        /// </summary>
        [SugarColumn(ColumnName = "shipstreet2")]
        public string Shipstreet2  { get; set; }
        
        /// <summary>
        /// 收件人-shipStreet
        /// </summary>
        [SugarColumn(ColumnName = "shipstreet3")]
        public string Shipstreet3  { get; set; }
        
        /// <summary>
        /// 收件人-shipCity
        /// </summary>
        [SugarColumn(ColumnName = "shipcity")]
        public string Shipcity  { get; set; }
        
        /// <summary>
        /// 收件人-shipState
        /// </summary>
        [SugarColumn(ColumnName = "shipstate")]
        public string Shipstate  { get; set; }
        
        /// <summary>
        /// 收件人-shipPostalCode
        /// </summary>
        [SugarColumn(ColumnName = "shippostalCode")]
        public string ShippostalCode  { get; set; }
        
        /// <summary>
        /// 收件人-shipcountry
        /// </summary>
        [SugarColumn(ColumnName = "shipcountry")]
        public string Shipcountry  { get; set; }
        
        /// <summary>
        /// 收件人-shipPhone
        /// </summary>
        [SugarColumn(ColumnName = "shipphone")]
        public string Shipphone  { get; set; }
        
        /// <summary>
        /// 收件人-shipResidential
        /// </summary>
        [SugarColumn(ColumnName = "shipresidential")]
        public bool? Shipresidential  { get; set; }
        
        /// <summary>
        /// 收件人-shipAddressVerified
        /// </summary>
        [SugarColumn(ColumnName = "shipaddressVerified")]
        public string ShipaddressVerified  { get; set; }
        
        /// <summary>
        /// orderTotal
        /// </summary>
        [SugarColumn(ColumnName = "orderTotal")]
        public decimal?OrderTotal  { get; set; }
        
        /// <summary>
        /// 已经付款的金额
        /// </summary>
        [SugarColumn(ColumnName = "amountPaid")]
        public decimal?AmountPaid  { get; set; }
        
        /// <summary>
        /// 税金
        /// </summary>
        [SugarColumn(ColumnName = "taxAmount")]
        public decimal?TaxAmount  { get; set; }
        
        /// <summary>
        /// 运费
        /// </summary>
        [SugarColumn(ColumnName = "shippingAmount")]
        public decimal?ShippingAmount  { get; set; }
        
        /// <summary>
        /// 客户备注
        /// </summary>
        [SugarColumn(ColumnName = "customerNotes")]
        public string CustomerNotes  { get; set; }
        
        /// <summary>
        /// 内部备注,卖家
        /// </summary>
        [SugarColumn(ColumnName = "internalNotes")]
        public string InternalNotes  { get; set; }
        
        /// <summary>
        /// gift
        /// </summary>
        [SugarColumn(ColumnName = "gift")]
        public bool? Gift  { get; set; }
        
        /// <summary>
        /// gift Message
        /// </summary>
        [SugarColumn(ColumnName = "giftMessage")]
        public string GiftMessage  { get; set; }
        
        /// <summary>
        /// 支付方式
        /// </summary>
        [SugarColumn(ColumnName = "paymentMethod")]
        public string PaymentMethod  { get; set; }
        
        /// <summary>
        /// 运费运输方式
        /// </summary>
        [SugarColumn(ColumnName = "requestedShippingService")]
        public string RequestedShippingService  { get; set; }
        
        /// <summary>
        /// 请求运物流
        /// </summary>
        [SugarColumn(ColumnName = "carrierCode")]
        public string CarrierCode  { get; set; }
        
        /// <summary>
        /// 请求运物流服务
        /// </summary>
        [SugarColumn(ColumnName = "serviceCode")]
        public string ServiceCode  { get; set; }
        
        /// <summary>
        /// packageCode
        /// </summary>
        [SugarColumn(ColumnName = "packageCode")]
        public string PackageCode  { get; set; }
        
        /// <summary>
        /// 保护类型
        /// </summary>
        [SugarColumn(ColumnName = "confirmation")]
        public string Confirmation  { get; set; }
        
        /// <summary>
        /// 发货日期
        /// </summary>
        [SugarColumn(ColumnName = "shipDate")]
        public DateTime?ShipDate  { get; set; }
        
        /// <summary>
        /// holdUntilDate
        /// </summary>
        [SugarColumn(ColumnName = "holdUntilDate")]
        public DateTime?HoldUntilDate  { get; set; }
        
        /// <summary>
        /// 本次订单费用申报价值
        /// </summary>
        [SugarColumn(ColumnName = "value")]
        public decimal?Value  { get; set; }
        
        /// <summary>
        /// 重量单位
        /// </summary>
        [SugarColumn(ColumnName = "units")]
        public string Units  { get; set; }
        
        /// <summary>
        /// 1 = pounds, 2 = ounces, 3 = grams
        /// </summary>
        [SugarColumn(ColumnName = "WeightUnits")]
        public int?WeightUnits  { get; set; }
        
        /// <summary>
        /// 长宽高单位(inches, centimeters)
        /// </summary>
        [SugarColumn(ColumnName = "dimensions_units")]
        public string DimensionsUnits  { get; set; }
        
        /// <summary>
        /// 长
        /// </summary>
        [SugarColumn(ColumnName = "dimensions_length")]
        public decimal?DimensionsLength  { get; set; }
        
        /// <summary>
        /// 宽
        /// </summary>
        [SugarColumn(ColumnName = "dimensions_width")]
        public decimal?DimensionsWidth  { get; set; }
        
        /// <summary>
        /// 高度
        /// </summary>
        [SugarColumn(ColumnName = "dimensions_height")]
        public decimal?DimensionsHeight  { get; set; }
        
        /// <summary>
        /// 物流提供商?-多数情况下默认null
        /// </summary>
        [SugarColumn(ColumnName = "provider")]
        public string Provider  { get; set; }
        
        /// <summary>
        /// 是否投保
        /// </summary>
        [SugarColumn(ColumnName = "insureShipment")]
        public bool? InsureShipment  { get; set; }
        
        /// <summary>
        /// 投保金额
        /// </summary>
        [SugarColumn(ColumnName = "insuredValue")]
        public decimal?InsuredValue  { get; set; }
        
        /// <summary>
        /// 物品清单说明("","merchandise","documents","gift","sample","other"),通常我们都是merchandise
        /// </summary>
        [SugarColumn(ColumnName = "contents")]
        public string Contents  { get; set; }
        
        /// <summary>
        /// 物品清单
        /// </summary>
        [SugarColumn(ColumnName = "customsItems")]
        public string CustomsItems  { get; set; }
        
        /// <summary>
        /// 运送不成功如何处理("","return_to_sender","treat_as_abandoned")
        /// </summary>
        [SugarColumn(ColumnName = "nonDelivery")]
        public string NonDelivery  { get; set; }
        
        /// <summary>
        /// 仓库ID
        /// </summary>
        [SugarColumn(ColumnName = "warehouseId")]
        public string WarehouseId  { get; set; }
        
        /// <summary>
        /// 非机械送货(需要人工操作的标记)
        /// </summary>
        [SugarColumn(ColumnName = "nonMachinable")]
        public bool? NonMachinable  { get; set; }
        
        /// <summary>
        /// 周六是否送货
        /// </summary>
        [SugarColumn(ColumnName = "saturdayDelivery")]
        public bool? SaturdayDelivery  { get; set; }
        
        /// <summary>
        /// 包含酒精
        /// </summary>
        [SugarColumn(ColumnName = "containsAlcohol")]
        public bool? ContainsAlcohol  { get; set; }
        
        /// <summary>
        /// 订单合并相关(由于订单属性变化导致合并/拆分)
        /// </summary>
        [SugarColumn(ColumnName = "mergedOrSplit")]
        public bool? MergedOrSplit  { get; set; }
        
        /// <summary>
        /// parentId
        /// </summary>
        [SugarColumn(ColumnName = "parentId")]
        public string ParentId  { get; set; }
        
        /// <summary>
        /// 店铺id
        /// </summary>
        [SugarColumn(ColumnName = "storeId")]
        public string StoreId  { get; set; }
        
        /// <summary>
        /// 订单扩展字段
        /// </summary>
        [SugarColumn(ColumnName = "customField1")]
        public string CustomField1  { get; set; }
        
        /// <summary>
        /// 订单扩展字段
        /// </summary>
        [SugarColumn(ColumnName = "customField2")]
        public string CustomField2  { get; set; }
        
        /// <summary>
        /// 订单扩展字段
        /// </summary>
        [SugarColumn(ColumnName = "customField3")]
        public string CustomField3  { get; set; }
        
        /// <summary>
        /// 订单来源标记
        /// </summary>
        [SugarColumn(ColumnName = "source")]
        public string Source  { get; set; }
        
        /// <summary>
        /// tariff/freight的账单从何处支付("my_account","sender","recipient","third_party")
        /// </summary>
        [SugarColumn(ColumnName = "billToParty")]
        public string BillToParty  { get; set; }
        
        /// <summary>
        /// 如果billToParty非my_account，billToAccount应和shipstation账户号匹配
        /// </summary>
        [SugarColumn(ColumnName = "billToAccount")]
        public string BillToAccount  { get; set; }
        
        /// <summary>
        /// 对于第三方账单应给出邮编
        /// </summary>
        [SugarColumn(ColumnName = "billToPostalCode")]
        public string BillToPostalCode  { get; set; }
        
        /// <summary>
        /// 对于第三方账单应给出邮编对应的国家简码
        /// </summary>
        [SugarColumn(ColumnName = "billToCountryCode")]
        public string BillToCountryCode  { get; set; }
        
        /// <summary>
        /// 相同物流绑定的其他账号
        /// </summary>
        [SugarColumn(ColumnName = "billToMyOtherAccount")]
        public string BillToMyOtherAccount  { get; set; }
        
        /// <summary>
        /// shipstation的订单打标签:标签名
        /// </summary>
        [SugarColumn(ColumnName = "tagIds")]
        public string TagIds  { get; set; }
        
        /// <summary>
        /// userId
        /// </summary>
        [SugarColumn(ColumnName = "userId")]
        public string UserId  { get; set; }
        
        /// <summary>
        /// shipstation虚拟仓标记此订单已完成发货,则为true
        /// </summary>
        [SugarColumn(ColumnName = "externallyFulfilled")]
        public bool? ExternallyFulfilled  { get; set; }
        
        /// <summary>
        /// shipstation虚拟仓发货的仓库ex:none/shipstation/第3方仓id?
        /// </summary>
        [SugarColumn(ColumnName = "externallyFulfilledBy")]
        public string ExternallyFulfilledBy  { get; set; }
        
        /// <summary>
        /// 显示拿物流单一般此字段为NULL,shipstation给的字段限制长度为50
        /// </summary>
        [SugarColumn(ColumnName = "labelMessages")]
        public string LabelMessages  { get; set; }
        
        /// <summary>
        /// 跳转时存储的店铺名
        /// </summary>
        [SugarColumn(ColumnName = "StoreName")]
        public string StoreName  { get; set; }
        
        /// <summary>
        /// IsOutStore
        /// </summary>
        [SugarColumn(ColumnName = "IsOutStore")]
        public bool? IsOutStore  { get; set; }
    }
}
