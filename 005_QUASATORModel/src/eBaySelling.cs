using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// eBaySelling:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBaySelling")]
    public class EBaySelling
    {
        /// <summary>
        /// Desc:主键ID(9)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ListingSite")]
        public string ListingSite { get; set; }

        /// <summary>
        /// Desc:listStatus (ended/Active/等待上架)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ListStatus")]
        public string ListStatus { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SubTitle")]
        public string SubTitle { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL")]
        public string GalleryURL { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StartTime")]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "TimeLeft")]
        public string TimeLeft { get; set; }

        /// <summary>
        /// Desc:Days_3,Days_7
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ListingDuration")]
        public string ListingDuration { get; set; }

        /// <summary>
        /// Desc:ListingType(固定价/拍卖)(FixedPriceItem/Chinese)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ListingType")]
        public string ListingType { get; set; }

        /// <summary>
        /// Desc:QuantityAvailable
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "QuantityAvailable")]
        public int? QuantityAvailable { get; set; }

        /// <summary>
        /// Desc:CurrencyID
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "CustomLabel")]
        public string CustomLabel { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SaleTemplateName")]
        public string SaleTemplateName { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SaleTemplateID")]
        public long? SaleTemplateID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ProductID")]
        public long? ProductID { get; set; }

        /// <summary>
        /// Desc:一口价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "BuyItNowPrice")]
        public decimal? BuyItNowPrice { get; set; }

        /// <summary>
        /// Desc:一口价币种
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "BuyItNowPriceCurrencyID")]
        public string BuyItNowPriceCurrencyID { get; set; }

        /// <summary>
        /// Desc:带竞价起拍价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StartPrice")]
        public decimal? StartPrice { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StartPriceCurrencyID")]
        public string StartPriceCurrencyID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost")]
        public decimal? ShippingServiceCost { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost")]
        public decimal? ShippingAdditionalCost { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost1")]
        public decimal? ShippingServiceCost1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost1")]
        public decimal? ShippingAdditionalCost1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost2")]
        public decimal? ShippingServiceCost2 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost2")]
        public decimal? ShippingAdditionalCost2 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCostCurrencyID")]
        public string ShippingServiceCostCurrencyID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SalesTaxPercent")]
        public decimal? SalesTaxPercent { get; set; }

        /// <summary>
        /// Desc:例如销售到美国的州
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SalesTaxState")]
        public string SalesTaxState { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingIncludedInTax")]
        public bool? ShippingIncludedInTax { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Desc:例如，Paymal
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PaymentMethods")]
        public string PaymentMethods { get; set; }

        /// <summary>
        /// Desc:Paymal账户，若使用Paymal付款的话
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PayPalEmailAddress")]
        public string PayPalEmailAddress { get; set; }

        /// <summary>
        /// Desc:那么此物品的所在地
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Location")]
        public string Location { get; set; }

        /// <summary>
        /// Desc:退货政策
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ReturnPolicy")]
        public string ReturnPolicy { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ReturnsWithinOption")]
        public string ReturnsWithinOption { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingCostPaidByOption")]
        public string ShippingCostPaidByOption { get; set; }

        /// <summary>
        /// Desc:退款类型MoneyBack (退款方式)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "RefundOption")]
        public string RefundOption { get; set; }

        /// <summary>
        /// Desc:退货政策字符串描述，用于退货政策说明文字和邮件模板中
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ReturnPolicyDescription")]
        public string ReturnPolicyDescription { get; set; }

        /// <summary>
        /// Desc:海运方式，物流的方式
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID")]
        public string ShippingDetailsID { get; set; }

        /// <summary>
        /// Desc:New=1000(全新),UsedItemID=3000(二手)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ConditionID")]
        public int? ConditionID { get; set; }

        /// <summary>
        /// Desc:libraryCategory model对应国家
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "LocalPictureURL")]
        public string LocalPictureURL { get; set; }

        /// <summary>
        /// Desc:libraryCategory ebay模板绑定ebay的分类
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "CategoryID")]
        public string CategoryID { get; set; }

        /// <summary>
        /// Desc:libraryCategory ebay分类2
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Category2ID")]
        public string Category2ID { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public string ExcludeShipToLocation { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ItemSpecifics")]
        public string ItemSpecifics { get; set; }

        /// <summary>
        /// Desc:上架时间
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PushTime")]
        public DateTime? PushTime { get; set; }

        /// <summary>
        /// Desc:成功，则为NULL,否则保存错误信息
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PushStatus")]
        public string PushStatus { get; set; }

        /// <summary>
        /// Desc:到期时间
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "EndTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Desc:第二个物流方式
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID1")]
        public string ShippingDetailsID1 { get; set; }

        /// <summary>
        /// Desc:第三个物流方式
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID2")]
        public string ShippingDetailsID2 { get; set; }

        /// <summary>
        /// Desc:售出数量
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "QuantitySold")]
        public int? QuantitySold { get; set; }

        /// <summary>
        /// Desc:国际物流
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService")]
        public string IntlShippingService { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService1")]
        public string IntlShippingService1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService2")]
        public string IntlShippingService2 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost")]
        public decimal? IntlShippinglServiceCost { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost")]
        public decimal? IntlShippingAdditionalCost { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost1")]
        public decimal? IntlShippinglServiceCost1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost1")]
        public decimal? IntlShippingAdditionalCost1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost2")]
        public decimal? IntlShippinglServiceCost2 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost2")]
        public decimal? IntlShippingAdditionalCost2 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation")]
        public string ShipToLocation { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation1")]
        public string ShipToLocation1 { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation2")]
        public string ShipToLocation2 { get; set; }

        /// <summary>
        /// Desc:在商品成功结束后，eBay立即使用买家首选的付款方式向其收费并自动完成付款
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "AutoPay")]
        public bool? AutoPay { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "LastSoldTime")]
        public DateTime? LastSoldTime { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "SaveInventory")]
        public bool? SaveInventory { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ExternalPictureURL")]
        public string ExternalPictureURL { get; set; }

        /// <summary>
        /// Desc:(null)
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IsCompetive")]
        public string IsCompetive { get; set; }

        /// <summary>
        /// Desc:最高销售价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "maximum_selling_price")]
        public decimal? MaximumSellingPrice { get; set; }

        /// <summary>
        /// Desc:最低销售价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "minimum_selling_price")]
        public decimal? MinimumSellingPrice { get; set; }

        /// <summary>
        /// Desc:最终成交价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "FinalPrice")]
        public decimal? FinalPrice { get; set; }

        /// <summary>
        /// Desc:中间销售价
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "middle_selling_price")]
        public decimal? MiddleSellingPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "EAN")]
        public string EAN { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "UPC")]
        public string UPC { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Epid")]
        public string Epid { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "BrandStauts")]
        public string BrandStauts { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "alreadyUpdate")]
        public string AlreadyUpdate { get; set; }

        /// <summary>
        /// Desc:附属图片数量
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PicsCount")]
        public int? PicsCount { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StoreID")]
        public string StoreID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IsVarition")]
        public string IsVarition { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StoreCategoryID")]
        public string StoreCategoryID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "StoreCategory2ID")]
        public string StoreCategory2ID { get; set; }

        /// <summary>
        /// Desc:主图地址2
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL2")]
        public string GalleryURL2 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL3")]
        public string GalleryURL3 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL4")]
        public string GalleryURL4 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL5")]
        public string GalleryURL5 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL6")]
        public string GalleryURL6 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL7")]
        public string GalleryURL7 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL8")]
        public string GalleryURL8 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL9")]
        public string GalleryURL9 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL10")]
        public string GalleryURL10 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL11")]
        public string GalleryURL11 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "GalleryURL12")]
        public string GalleryURL12 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "OutOfStock")]
        public bool? OutOfStock { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "Refill")]
        public bool? Refill { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PrivateListing")]
        public bool? PrivateListing { get; set; }

        /// <summary>
        /// Desc:Flat:卖家自定义物流方式;CalculatedDomesticOrInternational:卖家使用eBaydu的物流计算方式;Freight:自定义货运物流
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingType")]
        public string ShippingType { get; set; }

        /// <summary>
        /// Desc:单件商品-厚度
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PackageDepth")]
        public decimal? PackageDepth { get; set; }

        /// <summary>
        /// Desc:单件商品-长度
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PackageLength")]
        public decimal? PackageLength { get; set; }

        /// <summary>
        /// Desc:单件商品-宽度
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "PackageWidth")]
        public decimal? PackageWidth { get; set; }

        /// <summary>
        /// Desc:单件商品-重量-千克部
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "WeightMajor")]
        public decimal? WeightMajor { get; set; }

        /// <summary>
        /// Desc:单件商品-重量-克部分
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "WeightMinor")]
        public decimal? WeightMinor { get; set; }

        /// <summary>
        /// Desc:物流的货运方式；Letter
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingPackage")]
        public string ShippingPackage { get; set; }

        /// <summary>
        /// Desc:寄货的城市邮编
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "OriginatingPostalCode")]
        public string OriginatingPostalCode { get; set; }

        /// <summary>
        /// Desc:是否圆筒发货
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IsIrregularPackage")]
        public bool? IsIrregularPackage { get; set; }

        /// <summary>
        /// Desc:是否使用4PX.COM的GlobalEpacket物流	
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IsGlobalShipping")]
        public bool? IsGlobalShipping { get; set; }

        /// <summary>
        /// Desc:卖家指定的退款金额比	0;5;10;15;20
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "RestockingFee")]
        public string RestockingFee { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "DomesticFreeShipping")]
        public bool? DomesticFreeShipping { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "IntlFreeShipping")]
        public bool? IntlFreeShipping { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ResetStockEnable")]
        public bool? ResetStockEnable { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "BestOfferEnabled")]
        public bool? BestOfferEnabled { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "BestOfferAutoAcceptPrice")]
        public decimal? BestOfferAutoAcceptPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "MinimumBestOfferPrice")]
        public decimal? MinimumBestOfferPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ListingFee")]
        public decimal? ListingFee { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ISBN")]
        public string ISBN { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "InternationalRefundOption")]
        public string InternationalRefundOption { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "InternationalReturnsAcceptedOption")]
        public string InternationalReturnsAcceptedOption { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "InternationalReturnsWithinOption")]
        public string InternationalReturnsWithinOption { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "InternationalShippingCostPaidByOption")]
        public string InternationalShippingCostPaidByOption { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "ShippingModelId")]
        public int? ShippingModelId { get; set; }

        /// <summary>
        /// Desc:
        /// Default:(null)
        /// Nullable:True
        /// </summary>
        [SugarColumn(ColumnName = "VAT")]
        public decimal? VAT { get; set; }

    }
}
