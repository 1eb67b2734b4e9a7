using System;
using System.Linq;
using SqlSugar;


namespace QUASATOR.Model
{
	/// <summary>
	/// eBayScheduledTaskLMS:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[SugarTable("eBayScheduledTaskLMS")]
	public class EBayScheduledTaskLMS
	{
		   public EBayScheduledTaskLMS()
		   {}
		   /// <summary>
			/// Desc:自增Id
			/// Default:
			/// Nullable:False
			/// </summary>
			[SugarColumn( ColumnName = "ID",IsPrimaryKey = true, IsIdentity = true)]
		   public int ID {get;set;}


		   /// <summary>
			/// Desc:卖家账户
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SellerID")]
		  public string SellerID {get;set;}


		  /// <summary>
			/// Desc:刊登平台
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ListingSite")]
		  public string ListingSite {get;set;}


		  /// <summary>
			/// Desc:批量计划任务ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Jobid")]
		  public string Jobid {get;set;}


		  /// <summary>
			/// Desc:刊登状态
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ListStatus")]
		  public string ListStatus {get;set;}


		  /// <summary>
			/// Desc:币种
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "CurrencyID")]
		  public string CurrencyID {get;set;}


		  /// <summary>
			/// Desc:EBAY商品ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ItemID")]
		  public string ItemID {get;set;}


		  /// <summary>
			/// Desc:产品标题
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Title")]
		  public string Title {get;set;}


		  /// <summary>
			/// Desc:副标题
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SubTitle")]
		  public string SubTitle {get;set;}


		  /// <summary>
			/// Desc:产品图片路径
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL")]
		  public string GalleryURL {get;set;}


		  /// <summary>
			/// Desc:上架时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StartTime")]
		  public DateTime? StartTime {get;set;}


		  /// <summary>
			/// Desc:下架时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "TimeLeft")]
		  public string TimeLeft {get;set;}


		  /// <summary>
			/// Desc:在线天数
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ListingDuration")]
		  public string ListingDuration {get;set;}


		  /// <summary>
			/// Desc:产品类型
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ListingType")]
		  public string ListingType {get;set;}


		  /// <summary>
			/// Desc:库存数量
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Quantity")]
		  public int? Quantity {get;set;}


		  /// <summary>
			/// Desc:售出数量
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "QuantitySold")]
		  public int? QuantitySold {get;set;}


		  /// <summary>
			/// Desc:可售数量
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "QuantityAvailable")]
		  public int? QuantityAvailable {get;set;}


		  /// <summary>
			/// Desc:商家SKU
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SKU")]
		  public string SKU {get;set;}


		  /// <summary>
			/// Desc:商家自定义标签
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "CustomLabel")]
		  public string CustomLabel {get;set;}


		  /// <summary>
			/// Desc:产品名称
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ProductName")]
		  public string ProductName {get;set;}


		  /// <summary>
			/// Desc:模板名称
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SaleTemplateName")]
		  public string SaleTemplateName {get;set;}


		  /// <summary>
			/// Desc:产品ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ProductID")]
		  public long? ProductID {get;set;}


		  /// <summary>
			/// Desc:模板ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SaleTemplateID")]
		  public long? SaleTemplateID {get;set;}


		  /// <summary>
			/// Desc:一口价
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "BuyItNowPrice")]
		  public decimal? BuyItNowPrice {get;set;}


		  /// <summary>
			/// Desc:一口价币种
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "BuyItNowPriceCurrencyID")]
		  public string BuyItNowPriceCurrencyID {get;set;}


		  /// <summary>
			/// Desc:起始价
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StartPrice")]
		  public decimal? StartPrice {get;set;}


		  /// <summary>
			/// Desc:起始价币种
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StartPriceCurrencyID")]
		  public string StartPriceCurrencyID {get;set;}


		  /// <summary>
			/// Desc:物流运费模板ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingDetailsID")]
		  public string ShippingDetailsID {get;set;}


		  /// <summary>
			/// Desc:物流总费用
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingServiceCost")]
		  public decimal? ShippingServiceCost {get;set;}


		  /// <summary>
			/// Desc:额外物流总费用
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingAdditionalCost")]
		  public decimal? ShippingAdditionalCost {get;set;}


		  /// <summary>
			/// Desc:物流运费模板ID1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingDetailsID1")]
		  public string ShippingDetailsID1 {get;set;}


		  /// <summary>
			/// Desc:物流总费用1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingServiceCost1")]
		  public decimal? ShippingServiceCost1 {get;set;}


		  /// <summary>
			/// Desc:额外物流总费用1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingAdditionalCost1")]
		  public decimal? ShippingAdditionalCost1 {get;set;}


		  /// <summary>
			/// Desc:物流运费模板ID2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingDetailsID2")]
		  public string ShippingDetailsID2 {get;set;}


		  /// <summary>
			/// Desc:物流总费2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingServiceCost2")]
		  public decimal? ShippingServiceCost2 {get;set;}


		  /// <summary>
			/// Desc:额外物流总费用2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingAdditionalCost2")]
		  public decimal? ShippingAdditionalCost2 {get;set;}


		  /// <summary>
			/// Desc:物流币种
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingServiceCostCurrencyID")]
		  public string ShippingServiceCostCurrencyID {get;set;}


		  /// <summary>
			/// Desc:发货地
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShipToLocation")]
		  public string ShipToLocation {get;set;}


		  /// <summary>
			/// Desc:国际运费模板ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippingService")]
		  public string IntlShippingService {get;set;}


		  /// <summary>
			/// Desc:国际物流总费用
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippinglServiceCost")]
		  public decimal? IntlShippinglServiceCost {get;set;}


		  /// <summary>
			/// Desc:国际额外物流总费用
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "intlShippingAdditionalCost")]
		  public decimal? IntlShippingAdditionalCost {get;set;}


		  /// <summary>
			/// Desc:发货地1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShipToLocation1")]
		  public string ShipToLocation1 {get;set;}


		  /// <summary>
			/// Desc:国际运费模板ID1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippingService1")]
		  public string IntlShippingService1 {get;set;}


		  /// <summary>
			/// Desc:国际物流总费用l
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippinglServiceCost1")]
		  public decimal? IntlShippinglServiceCost1 {get;set;}


		  /// <summary>
			/// Desc:国际额外物流总费用1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "intlShippingAdditionalCost1")]
		  public decimal? IntlShippingAdditionalCost1 {get;set;}


		  /// <summary>
			/// Desc:发货地2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShipToLocation2")]
		  public string ShipToLocation2 {get;set;}


		  /// <summary>
			/// Desc:国际运费模板ID2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippingService2")]
		  public string IntlShippingService2 {get;set;}


		  /// <summary>
			/// Desc:国际物流总费用2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IntlShippinglServiceCost2")]
		  public decimal? IntlShippinglServiceCost2 {get;set;}


		  /// <summary>
			/// Desc:国际额外物流总费用2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "intlShippingAdditionalCost2")]
		  public decimal? IntlShippingAdditionalCost2 {get;set;}


		  /// <summary>
			/// Desc:销售的税(佛罗里达州6%，加州的，华盛顿的)
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SalesTaxPercent")]
		  public decimal? SalesTaxPercent {get;set;}


		  /// <summary>
			/// Desc:税收州
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SalesTaxState")]
		  public string SalesTaxState {get;set;}


		  /// <summary>
			/// Desc:物流合并税收
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingIncludedInTax")]
		  public bool? ShippingIncludedInTax {get;set;}


		  /// <summary>
			/// Desc:产品描述
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Description")]
		  public string Description {get;set;}


		  /// <summary>
			/// Desc:即时付款
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "AutoPay")]
		  public bool? AutoPay {get;set;}


		  /// <summary>
			/// Desc:支付方式,现有固定如下方式
			/// 1.Payment upon receipt
			/// 2.PayPalCreditCard–PayPalCreditCard
			/// 3.PayPal–PayPal online payment
			/// 50 payment–Western Union
			/// 51 payment–Bank transfer
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PaymentMethods")]
		  public string PaymentMethods {get;set;}


		  /// <summary>
			/// Desc:PayPal邮件地址
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PayPalEmailAddress")]
		  public string PayPalEmailAddress {get;set;}


		  /// <summary>
			/// Desc:产品所在地，用于搜索过滤
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Location")]
		  public string Location {get;set;}


		  /// <summary>
			/// Desc:退货政策，Accepts（接受退货）or ReturnsNotAccepted （不接受退货）
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ReturnPolicy")]
		  public string ReturnPolicy {get;set;}


		  /// <summary>
			/// Desc:退货期限
			/// Days_14，Days_30
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ReturnsWithinOption")]
		  public string ReturnsWithinOption {get;set;}


		  /// <summary>
			/// Desc:运费谁承担
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ShippingCostPaidByOption")]
		  public string ShippingCostPaidByOption {get;set;}


		  /// <summary>
			/// Desc:退款方式
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "RefundOption")]
		  public string RefundOption {get;set;}


		  /// <summary>
			/// Desc:退货政策描述
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ReturnPolicyDescription")]
		  public string ReturnPolicyDescription {get;set;}


		  /// <summary>
			/// Desc:New - The product is in its original tatus which complies with the description from the seller.
			///
			/// 3000 - Used - The product has been used.
			///
			/// 7000 - For parts or not working - The product is not in working order and may be missing parts like cap, motor, and so on. eBay requires that sellers should be confident that such a product cannot be restored to working order before assigning this code.
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ConditionID")]
		  public int? ConditionID {get;set;}


		  /// <summary>
			/// Desc:发货地国家
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Country")]
		  public string Country {get;set;}


		  /// <summary>
			/// Desc:图片美化地址
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "LocalPictureURL")]
		  public string LocalPictureURL {get;set;}


		  /// <summary>
			/// Desc:美国站分类ID
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "CategoryID")]
		  public string CategoryID {get;set;}


		  /// <summary>
			/// Desc:美国站分类ID2
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Category2ID")]
		  public string Category2ID {get;set;}


		  /// <summary>
			/// Desc:除外的国家地区
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ExcludeShipToLocation")]
		  public string ExcludeShipToLocation {get;set;}


		  /// <summary>
			/// Desc:产品话属性
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ItemSpecifics")]
		  public string ItemSpecifics {get;set;}


		  /// <summary>
			/// Desc:处理天数
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "DispatchTimeMax")]
		  public int? DispatchTimeMax {get;set;}


		  /// <summary>
			/// Desc:是否保存该产品
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "SaveInventory")]
		  public bool? SaveInventory {get;set;}


		  /// <summary>
			/// Desc:添加人
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "addUser")]
		  public string AddUser {get;set;}


		  /// <summary>
			/// Desc:添加时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "AddTime")]
		  public DateTime? AddTime {get;set;}


		  /// <summary>
			/// Desc:结束时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "EndTime")]
		  public DateTime? EndTime {get;set;}


		  /// <summary>
			/// Desc:更新人
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "Updater")]
		  public string Updater {get;set;}


		  /// <summary>
			/// Desc:更新时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "UpdateTime")]
		  public DateTime? UpdateTime {get;set;}



		  /// <summary>
			/// Desc:刊登时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PushTime")]
		  public DateTime? PushTime {get;set;}


		  /// <summary>
			/// Desc:刊登状态:
			/// pending
			/// Uploaded
			/// Failed
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PushStatus")]
		  public string PushStatus {get;set;}


		  /// <summary>
			/// Desc:最后卖出时间
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "LastSoldTime")]
		  public DateTime? LastSoldTime {get;set;}


		  /// <summary>
			/// Desc:计划任务类型
			/// AddFixedPriceItem-刊登 
			/// ReviseFixedPriceItem-编辑修改   EndFixedPriceItem-商品下线 DeleteItem－删除
			/// RelistFixedPriceItem-上架商品
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ScheduleType")]
		  public string ScheduleType {get;set;}


		  /// <summary>
			/// Desc:5030之前的图片地址
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "ExternalPictureURL")]
		  public string ExternalPictureURL {get;set;}


		  /// <summary>
			/// Desc:当前商品状态
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IsValid")]
		  public string IsValid {get;set;}


		  /// <summary>
			/// Desc:Euro
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "EAN")]
		  public string EAN {get;set;}


		  /// <summary>
			/// Desc:美国代码码
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "UPC")]
		  public string UPC {get;set;}


		  /// <summary>
			/// Desc:国际站  ApplicationData 节点状态 3-已刊登 不为3未刊登  UPC empty->1   value->3
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "BrandCatologStauts")]
		  public string BrandCatologStauts {get;set;}


		  /// <summary>
			/// Desc:国际站，UPC=Does not apply -> 1
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "BrandCatologIfDeal")]
		  public string BrandCatologIfDeal {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL2")]
		  public string GalleryURL2 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL3")]
		  public string GalleryURL3 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL4")]
		  public string GalleryURL4 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL5")]
		  public string GalleryURL5 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL6")]
		  public string GalleryURL6 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL7")]
		  public string GalleryURL7 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL8")]
		  public string GalleryURL8 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL9")]
		  public string GalleryURL9 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL10")]
		  public string GalleryURL10 {get;set;}


		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL11")]
		  public string GalleryURL11 {get;set;}

		  /// <summary>
			/// Desc:副图
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "GalleryURL12")]
		  public string GalleryURL12 {get;set;}


		  /// <summary>
			/// Desc:是否多属性
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IsVarition")]
		  public string IsVarition {get;set;}


		  /// <summary>
			/// Desc:商店分类
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StoreCategoryID")]
		  public string StoreCategoryID {get;set;}


		  /// <summary>
			/// Desc:商店分类
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "StoreCategory2ID")]
		  public string StoreCategory2ID {get;set;}


		  /// <summary>
			/// Desc:校验是否通过
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "IsValidate")]
		  public string IsValidate {get;set;}


		  /// <summary>
			/// Desc:更新后是否可继续售卖
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "OutOfStock")]
		  public bool? OutOfStock {get;set;}


		  /// <summary>
			/// Desc:设置刊登可见性为私有
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PrivateListing")]
		  public bool? PrivateListing {get;set;}


		  /// <summary>
			/// Desc:USPS Domestic Express – 48 Hours
			/// Default:
			/// Nullable:True
			/// </summary>
			[SugarColumn( ColumnName = "PaymentInstructions")]
		  public string PaymentInstructions {get;set;}


	}
}
