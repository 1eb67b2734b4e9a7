/*
 * Describes a product as one large flat record with a set of attached lists, and defines the
 * record types those lists hold. It also defines small types for tree pickers, permission lists
 * and import results. ProductItem nests through its own children list and keeps numbered fixed
 * slots (images, keywords, bullet points, styles) next to list-shaped forms of related data.
 * Related rows are linked by ID strings rather than object references. No property in the file has
 * an initializer, so every list starts out null and must be checked before it is iterated.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.BaseData.Response
{
    /// <summary>
    /// Every decimal, int, bool and DateTime field on ProductItem is nullable, so an unset value
    /// stays distinct from 0 or false. A ProductItem can hold other ProductItem instances in
    /// children and also carries ParentRecordID and ParentProductCode strings. That gives two
    /// separate places for one relation, and nothing here keeps them consistent.
    /// </summary>
    public class ProductItem
    {
        /// <summary>
        /// RecordID is a string key, and the attached record types below also carry string ID
        /// fields rather than references back to the product.
        /// </summary>
        public string RecordID { get; set; }

        public string ProductCode { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public string DeptCode { get; set; }

        public string DeveloperName { get; set; }

        public string ProductKindCode { get; set; }

        public string ABCCode { get; set; }

        public string DrawNo { get; set; }

        public string ProductTypeCode { get; set; }

        public string ProductType { get; set; }

        public string Specs { get; set; }

        /// <summary>
        /// The types fix no unit for weights and dimensions; the record carries separate unit code
        /// and unit text fields further down.
        /// </summary>
        public decimal? NetWeight { get; set; }
        

        public string CustomerProdCode { get; set; }

        public string CustomerID { get; set; }

        public string BarCode { get; set; }

        /// <summary>
        /// Prices are nullable decimals, and arithmetic on them lifts to null, e.g. SellPrice null
        /// times TaxRate 0.13 gives null, not 0.
        /// </summary>
        public decimal? StandardPrice { get; set; }

        /// <summary>
        /// 采购成本RMB （采购员输入）
        /// </summary>
        public decimal? BuyPrice { get; set; }

        /// <summary>
        /// 采购成本USD （采购员输入）
        /// </summary>
        public decimal? BuyPriceUSD { get; set; }

        public decimal? SellPrice { get; set; }

        /// <summary>
        /// The type does not fix whether 13 percent is stored as 13 or 0.13, so every reader and
        /// writer must use the same form.
        /// </summary>
        public decimal? TaxRate { get; set; }

        public string PricingCode { get; set; }

        public string TranID { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string VendorID { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// 供应商绑定的RecordID
        /// </summary>
        public string VendorRecordID { get; set; }

        /// <summary>
        /// Vendor data appears in three independent forms: the single VendorID, VendorName and
        /// VendorRecordID fields, AlternativeVendors, and CandidateVendorList.
        /// </summary>
        public string VendorSimpleName { get; set; }

        public string VendorPurchasers { get; set; }

        /// <summary>
        /// AlternativeVendors holds a lighter shape (RecordID, VendorID, VendorName) than
        /// CandidateVendorList, which also carries prices and a delivery period; nothing here
        /// derives one list from the other.
        /// </summary>
        public List<AlternativeVendor> AlternativeVendors { get; set; }

        /// <summary>
        /// Unit codes and unit texts are separate strings (LengthUnitCode and LengthUnit,
        /// WeightUnitCode and WeightUnit), so updating one without the other leaves them
        /// disagreeing.
        /// </summary>
        public string LengthUnitCode { get; set; }

        public string LengthUnit { get; set; }

        public string InputUserID { get; set; }

        public string InputUserName { get; set; }

        public DateTime? InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime? UpdateDate { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// IsValid is a string, not a bool, so checks compare text, and null or empty values are
        /// possible.
        /// </summary>
        public string IsValid { get; set; }

        public string WeightUnitCode { get; set; }

        public string WeightUnit { get; set; }

        public decimal? Length { get; set; }

        public decimal? GrossWeight { get; set; }

        public decimal? Width { get; set; }

        public decimal? Height { get; set; }

        public string PageMod { get; set; }

        public decimal? Volume { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Of UnitCode, AssUnitCode and ProductUnitCode, only the last two have a rate (AssRate,
        /// ProductUnitRate), and each rate is nullable, so a conversion needs a fallback when it is
        /// null.
        /// </summary>
        public string UnitCode { get; set; }

        public string AssUnitCode { get; set; }

        public decimal? AssRate { get; set; }

        public string ProductUnitCode { get; set; }

        public decimal? ProductUnitRate { get; set; }

        public string ListingTitle { get; set; }

        public string Description { get; set; }

        public string Features { get; set; }

        public string Specification { get; set; }

        public string ConditionWarranty { get; set; }

        public string PackageContents { get; set; }

        /// <summary>
        /// Images are stored both as fixed slots ImageUrl1 to ImageUrl12 (the last four are
        /// declared further down) and as ImageList. The two are independent, so an image count
        /// depends on which one a caller reads.
        /// </summary>
        public string ImageUrl1 { get; set; }

        public string ImageUrl2 { get; set; }

        public string ImageUrl3 { get; set; }

        public string ImageUrl4 { get; set; }

        public string ImageUrl5 { get; set; }

        public string ImageUrl6 { get; set; }

        public string ImageUrl7 { get; set; }

        public string ImageUrl8 { get; set; }

        /// <summary>
        /// There is one nullable fee per fixed suffix (US, GBP, AUD, CAD), so adding another market
        /// means adding a property, not a list entry.
        /// </summary>
        public decimal? ShippingFee_US { get; set; }

        public decimal? ShippingFee_GBP { get; set; }

        public decimal? ShippingFee_AUD { get; set; }

        public decimal? ShippingFee_CAD { get; set; }

        /// <summary>
        /// Status is a nullable int and StatusStr a separate string; neither is derived from the
        /// other here.
        /// </summary>
        public int? Status { get; set; }

        public string StatusStr { get; set; }

        public string CustomsTitleCN { get; set; }

        public string CustomsTitleEN { get; set; }

        public decimal? DeclaredValue { get; set; }

        public string QualityRisk { get; set; }

        public string Infringement { get; set; }

        public string Area { get; set; }

        public string SpecialDimension { get; set; }

        /// <summary>
        /// The cost-update user and time are kept apart from UpdateUserID and UpdateDate, so a
        /// general update does not move them unless the caller sets them too.
        /// </summary>
        public string CostLastUpdateUserID { get; set; }

        public DateTime? CostLastUpdate { get; set; }

        public string DefaultShipping { get; set; }

        /// <summary>
        /// {disallow：禁止上架，warn：提醒}
        /// </summary>
        public string eBayProhibited { get; set; }

        public decimal? DefectiveRate { get; set; }

        public string Brand { get; set; }

        public string Model { get; set; }

        public string Asin { get; set; }

        public string UPC { get; set; }

        public string EAN { get; set; }

        /// <summary>
        /// {disallow：禁止上架，warn：提醒}
        /// </summary>
        public string AmazonProhibited { get; set; }

        public decimal? PurchasePriceRMB { get; set; }

        public decimal? PurchasePriceUSD { get; set; }

        /// <summary>
        /// IsCombo is bool?, so null is a third state, and ComboDetailList is never checked against
        /// it here.
        /// </summary>
        public bool? IsCombo { get; set; }


        public decimal? PackageLength { get; set; }

        public decimal? PackageHeight { get; set; }

        public decimal? PackageWidth { get; set; }

        /// <summary>
        /// Up to three variation attributes are stored as value and attribute-name pairs.
        /// VariationProduct repeats the same six fields, so a change to this set has to be mirrored
        /// there.
        /// </summary>
        public string Style1 { get; set; }
        public string Style1AttrName { get; set; }
        public string Style2 { get; set; }
        public string Style2AttrName { get; set; }
        public string Style3 { get; set; }
        public string Style3AttrName { get; set; }

        public string ParentRecordID { get; set; }

        public string ParentProductCode { get; set; }


        public string ImageUrl9 { get; set; }

        public string ImageUrl10 { get; set; }

        public string ImageUrl11 { get; set; }

        public string ImageUrl12 { get; set; }
        public string StoreID { get; set; }


        /// <summary>
        /// VariationSort is nullable, so code that sorts by it has to decide where nulls go;
        /// VariationProduct carries the same field.
        /// </summary>
        public int? VariationSort { get; set; }


        public string EbayCategoryID { get; set; }

        public string AmazonCategoryID { get; set; }

        public string AmazonItemType { get; set; }

        /// <summary>
        /// Keywords and bullet points use five fixed slots each. BizProductItemDescription holds
        /// the same set alongside a Language, and KeywordList and DescriptionList are further list
        /// forms of similar data.
        /// </summary>
        public string AmazonKeyword1 { get; set; }

        public string AmazonKeyword2 { get; set; }

        public string AmazonKeyword3 { get; set; }

        public string AmazonKeyword4 { get; set; }

        public string AmazonKeyword5 { get; set; }

        public string AmazonBulletPoint1 { get; set; }

        public string AmazonBulletPoint2 { get; set; }

        public string AmazonBulletPoint3 { get; set; }

        public string AmazonBulletPoint4 { get; set; }

        public string AmazonBulletPoint5 { get; set; }

        public string PurchaseUserID { get; set; }

        public string PurchaseUserName { get; set; }

        /// <summary>
        /// 供应商SKU（采购员输入）
        /// </summary>
        public string VendorSKU { get; set; }

        /// <summary>
        /// 物流SKU（采购员输入）
        /// </summary>
        public string WarehouseSKU { get; set; }

        public string Ingredients { get; set;}


        /// <summary>
        /// A relational comparison between DateTime? values is false whenever either side is null,
        /// so an unset image time never counts as newer or older.
        /// </summary>
        public DateTime? ImageUPdateTime { get; set; }

        public DateTime? ImageServerUPdateTime { get; set; }

        public decimal? packaging_cost { get; set; }

        public string VendorPdtLink { get; set; }


        public string Material { get; set; }


        public decimal? DeclaredWeight { get; set; }


        public string HSCODE { get; set; }

        public int? PurchasePeriodDays { get; set; }


        public decimal? VolDivisionWeight { get; set; }

        /// <summary>
        /// v2新增数据
        /// </summary>
        public string OpreationUsers { get; set; }

        /// <summary>
        /// OpreationUsers and OpreationUserNames are single strings, so any format for holding
        /// several users is set by whatever fills them, not here.
        /// </summary>
        public string OpreationUserNames { get; set; }

        public decimal? OtherCost { get; set; }

        /// <summary>
        /// PackingQty is nullable, so a division or multiplication by it yields null when it is
        /// unset rather than failing.
        /// </summary>
        public int? PackingQty { get; set; }

        public decimal? TaxRebateRate { get; set; }

        public decimal? SuggestedSellingPriceUSD { get; set; }

        public string CostRemark { get; set; }

        public string BoxGauge { get; set; }

        public decimal? BoxWeight { get; set; }

        public decimal? BoxVolume { get; set; }


        /// <summary>
        /// 包材要求
        /// </summary>
        public string PackagingRequireMents { get; set; }

        public string ExBatteryInfo { get; set; }

        public string BatteryType { get; set; }

        /// <summary>
        /// Battery count, capacity, voltage and watt-hours are nullable numbers, but charging time
        /// and life time are free-text strings that cannot be compared numerically without parsing.
        /// </summary>
        public int? BatteryNumber { get; set; }

        public decimal? BatteryCapacity { get; set; }

        public decimal? BatteryVoltage { get; set; }

        public decimal? BatteryWattHour { get; set; }

        public string BatteryChargingTime { get; set; }

        public string BatteryLifeTime { get; set; }

        public string BatteryChargingInstruct { get; set; }

        /// <summary>
        /// 电池认证
        /// </summary>
        public string BatteryQualify { get; set; }

        public string QCMethod { get; set; }

        public string QCPrecautions { get; set; }
        /// <summary>
        /// 品类法规认证说明
        /// </summary>
        public string CertifyCategory { get; set; }

        /// <summary>
        /// 品类法规是否涉及客户投诉（Y/N）
        /// </summary>
        public string CategoryAuditInvolved { get; set; }

        /// <summary>
        /// 验货认证说明
        /// </summary>
        public string Certifications { get; set; }

        /// <summary>
        /// 品类法规认证单号（认证复用单号）
        /// </summary>
        public string CategoryAuditCertify { get; set; }
        /// <summary>
        /// QS证书单号（认证复用单号）
        /// </summary>
        public string QSCertify { get; set; }

        /// <summary>
        /// 工厂验厂证单号（认证复用单号）
        /// </summary>
        public string FactoryCertify { get; set; }
        /// <summary>
        /// 其他证书（认证复用单号）
        /// </summary>
        public string OtherCertify { get; set; }

        /// <summary>
        /// 产品用途
        /// </summary>
        public string ProductUse { get; set; }

        /// <summary>
        /// Label and LabelName are single strings; the ProductLabel type below records labels
        /// separately and stores its InputDate as a string, not a DateTime.
        /// </summary>
        public string Label { get; set; }

        public string LabelName { get; set; }

        public string K3CloudFBaseUnitID { get; set; }

        /// <summary>
        /// 起订量
        /// </summary>
        public int? minOrderQty { get; set; }

        /// <summary>
        /// 1688链接
        /// </summary>
        public string Message1688 { get; set; }

        /// <summary>
        /// 英语材质
        /// </summary>
        public string EnglishMaterial { get; set; }

        /// <summary>
        /// 英语用途
        /// </summary>
        public string EnglishProductUse { get; set; }


        /// <summary>
        /// Keywords is a single string beside AmazonKeyword1 to AmazonKeyword5 and KeywordList,
        /// giving three separate stores that nothing here keeps consistent.
        /// </summary>
        public string Keywords { get; set; }


        /// <summary>
        /// A null children list and an empty one are different states, so recursion over nested
        /// products must stop on both.
        /// </summary>
        public List<ProductItem> children { get; set; }

        public List<BizProductCandidateVendor> CandidateVendorList { get; set; }

        /// <summary>
        /// The single DeclaredValue and HSCODE above sit beside per-country rows here that carry
        /// their own HSCODE and DeclaredValue. ClearanceCode and ClearanceValue likewise sit beside
        /// ClearanceChargeList.
        /// </summary>
        public List<DeclaredCharge> DeclaredChargeList { get; set; }

        public List<ComboProductDetail> ComboDetailList { get; set; }

        public List<ProductImage> ImageList { get; set; }

        /// <summary>
        /// CurrencyCode is one string for the whole record, while several prices carry a currency
        /// in their name (BuyPriceUSD, PurchasePriceRMB, ShippingFee_GBP).
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Each IPR row holds its own Appendixes list, giving two levels of nesting below the
        /// product.
        /// </summary>
        public List<BizProductIPRInfo> IPRInfoList { get; set; }
        public List<BizProductItemDescription> DescriptionList { get; set; }
        public List<BizProductItem_ListingTitle> ListingTitleList { get; set; }
        public List<BizProductItem_Keywords> KeywordList { get; set; }
        public List<BizProductItem_LowestSalePrice> SalePriceList { get; set; }
        /// <summary>
        /// VariationProductList holds the slim VariationProduct shape, while children holds full
        /// ProductItem instances.
        /// </summary>
        public List<VariationProduct> VariationProductList { get; set; }
        public string ClearanceCode { get; set; }
        /// <summary>
        /// 清关金额
        /// </summary>
        public decimal? ClearanceValue { get; set; }
        /// <summary>
        /// 拆分清关属性
        /// </summary>
        public List<ClearanceCharge> ClearanceChargeList { get; set; }

        /// <summary>
        /// Each AsinList entry pairs an Asin with a MarketplaceName, while the Asin property above
        /// holds a single value.
        /// </summary>
        public List<AsinInfo> AsinList { get; set; }

        public string ProductCodeLink { get; set; }
    }

    public class AsinInfo
    {
        public string Asin { get; set; }

        public string MarketplaceName { get;set; }
    }

    public class VariationProduct
    {
        public string RecordID { get; set; }
        public string ParentRecordID { get; set; }

        public string ProductCode { get; set; }
        public string Style1 { get; set; }
        public string Style1AttrName { get; set; }
        public string Style2 { get; set; }
        public string Style2AttrName { get; set; }
        public string Style3 { get; set; }
        public string Style3AttrName { get; set; }
        public string CName { get; set; }
        public string InputUserID { get; set; }
        /// <summary>
        /// InputDate and UpdateDate are non-nullable here, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InputDate { get; set; }
        public string UpdateUserID { get; set; }
        public DateTime UpdateDate { get; set; }
        public int? VariationSort { get; set; }

        /// <summary>
        /// isOriginal is a bool? with three states, and the same field appears on the variation,
        /// description, title, keyword, IPR, appendix, combo, charge and candidate vendor types.
        /// </summary>
        public bool? isOriginal { get; set; }
    }
    /// <summary>
    /// Carries ProductCode and Language beside copies of ProductItem's listing text fields, so the
    /// same text can exist once on the product and again per language.
    /// </summary>
    public class BizProductItemDescription
    {
        public string ProductCode { get; set; }
        public string Language { get; set; }
        public string ListingTitle { get; set; }
        public string EBayCategoryID { get; set; }
        public string AmazonCategoryID { get; set; }
        public string Keyword1 { get; set; }
        public string Keyword2 { get; set; }
        public string Keyword3 { get; set; }
        public string Keyword4 { get; set; }
        public string Keyword5  { get; set; }
        public string Description  { get; set; }
        public string Features { get; set; }
        public string Specification { get; set; }
        public string PackageContents  { get; set; }
        public string AmazonItemType  { get; set; }
        public string AmazonBulletPoint1  { get; set; }
        public string AmazonBulletPoint2  { get; set; }
        public string AmazonBulletPoint3  { get; set; }
        public string AmazonBulletPoint4  { get; set; }
        public string AmazonBulletPoint5  { get; set; }
        public DateTime? InputDate  { get; set; }
        public string InputUserID  { get; set; }
        public DateTime? UpdateDate  { get; set; }
        public string UpdateUserID  { get; set; }
        public bool? isOriginal { get; set; }
    }
    public class BizProductItem_ListingTitle
    {
        public string RecordID { get; set; }
        /// <summary>
        /// The field is spelled PrecordID here and Isvalid below, unlike PRecordID and IsValid
        /// elsewhere; anything that binds by member name needs the exact spelling.
        /// </summary>
        public string PrecordID { get; set; }
        public string ListingTitle { get; set; }
        public DateTime? InputDate { get; set; }
        public string InputUserID { get; set; }
        public string Isvalid { get; set; }


        public bool? isOriginal { get; set; }
    }
    public class BizProductItem_Keywords
    {
        public string RecordID { get; set; }
        public string PrecordID { get; set; }
        public string Keyword { get; set; }
        public DateTime? InputDate { get; set; }
        public string InputUserID { get; set; }
        public string Isvalid { get; set; }
        /// <summary>
        /// Sort and IsRequired are nullable, so ordering and required checks must decide how null
        /// is treated.
        /// </summary>
        public int? Sort { get; set; }
        public bool? IsRequired { get; set; }
        public string Language { get; set; }
        public bool? isOriginal { get; set; }
    }
    public class BizProductIPRInfo
    {
        public string RecordID { get; set; }

        public string PRecordID { get; set; }

        public string Country { get; set; }
        public string Type { get; set; }

        public string TrademarkInfo { get; set; }

        public string PatentNumber { get; set; }

        public string InputUserID { get; set; }

        /// <summary>
        /// InputDate is non-nullable and UpdateDate nullable, so a row that was never updated has a
        /// null UpdateDate but always has some InputDate value.
        /// </summary>
        public DateTime InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime? UpdateDate { get; set; }
        public List<BizProductIPRAppendix> Appendixes { get; set; }

        public bool? isOriginal { get; set; }
    }
    public class BizProductIPRAppendix
    {
        public string RecordID { get; set; }
        public string PRecordID { get; set; }
        public string AppendixName { get; set; }
        public string AppendixUrl { get; set; }
        public string InputUserID { get; set; }
        public DateTime InputDate { get; set; }
        public bool? isOriginal { get; set; }
    }
    public class ComboProductDetail
    {
        public string RecordID { get; set; }

        public string CRecordID { get; set; }

        public string PRecordID { get; set; }

        public string ProductCode { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public string Specs { get; set; }

        public string Unit { get; set; }

        /// <summary>
        /// SellPrice and ProductAmount are both nullable, and their product is null if either is
        /// null, e.g. 12.5 times null gives null.
        /// </summary>
        public decimal? SellPrice { get; set; }

        public decimal? ProductAmount { get; set; }

        public int? SortNo { get; set; }
        public bool? isOriginal { get; set; }
    }
    /// <summary>
    /// Each row pairs a Country code and its CountryCName with a per-country HSCODE and
    /// DeclaredValue; InputDate is non-nullable.
    /// </summary>
    public class DeclaredCharge
    {
        public string RecordID { get; set; }

        public string ProductCode { get; set; }

        public string Country { get; set; }

        public string CountryCName { get; set; }

        public string HSCODE { get; set; }

        public decimal? DeclaredValue { get; set; }

        public string InputUserID { get; set; }

        public DateTime InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime? UpdateDate { get; set; }
        public bool? isOriginal { get; set; }
    }

    /// <summary>
    /// Has the same layout as DeclaredCharge, with ClearanceCode and ClearanceValue in place of
    /// HSCODE and DeclaredValue.
    /// </summary>
    public class ClearanceCharge
    {
        public string RecordID { get; set; }

        public string ProductCode { get; set; }

        public string Country { get; set; }

        public string CountryCName { get; set; }

        public string ClearanceCode { get; set; }

        public decimal? ClearanceValue { get; set; }

        public string InputUserID { get; set; }

        public DateTime InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime? UpdateDate { get; set; }
        public bool? isOriginal { get; set; }
    }
    public class CodeDeclaredCountry
    {
        public string Code { get; set; }
        public string CName { get; set; }
    }
    /// <summary>
    /// Wraps one URL string, and ImageList holds instances of this type.
    /// </summary>
    public class ProductImage
    {
        public string ImageUrl { get; set; }

    }

    /// <summary>
    /// A display and value pair, both strings, for list-style pickers.
    /// </summary>
    public class CommonModel
    {
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
    }

    /// <summary>
    /// Label 记录
    /// </summary>
    public class ProductLabel
    {
        /// <summary>
        /// 记录RecordID
        /// </summary>
        public string RecordID { get; set; }

        /// <summary>
        /// 记录Label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>
        public string InputUserName { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string InputDate { get; set; }
    }

    public class AlternativeVendor
    {
        public string RecordID { get; set; }
        public string VendorID { get; set; }

        public string VendorName { get; set; }
    }
    public class BizProductCandidateVendor
    {
        public string RecordID { get; set; }

        public string PRecordID { get; set; }

        public string VendorID { get; set; }

        public string Name { get; set; }

        public string SimpleName { get; set; }

        /// <summary>
        /// 采购6标价RMB
        /// </summary>

        public decimal? PurchaseRMB { get; set; }

        public int? DeliveryPeriod { get; set; }

        /// <summary>
        /// 记录新增时间
        /// </summary>
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// 记录新增人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// The update time here is named UpdateTime, not UpdateDate, and the RMB and USD purchase
        /// prices are separate nullable fields with no conversion between them.
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        public string UpdateUserID { get; set; }

        /// <summary>
        /// 采购6标价USD
        /// </summary>
        public decimal? PurchaseUSD { get; set; }
        public string VendorPurchasers { get; set; }

        public bool? isOriginal { get; set; }



    }

    /// <summary>
    /// Same shape as TypeTreeNode without ParentCName; level is a non-nullable int, so an unset
    /// level reads 0.
    /// </summary>
    public class ProductTypeTreeNode
    {
        public string title { get; set; }
        public string key { get; set; }

        public int level { get; set; }

        public List<ProductTypeTreeNode> children { get; set; }
    }

    public class PermissionUser
    {
        public string UserID { get; set; }

        public string UserName { get; set; }
    }

    

    /// <summary>
    /// Holds a role's full user list in RoleUsers and a separate list of user ID strings in
    /// HasPerUserIDList; nothing here keeps the two in agreement.
    /// </summary>
    public class ProductPermissionRoleUser
    {
        public string RoleID { get; set; }

        public string RoleName { get; set; }

        public List<PermissionUser> RoleUsers { get; set; }

        public List<string> HasPerUserIDList { get; set; }
    }

    public class ImportFailureInfo
    {
        public string ProductCode { get; set; }

        public string ProductCName { get; set; }

        public string ProductEName { get; set; }

        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Failures are reported twice, as FailureInfoList and as FailureTable. successCount starts at
    /// 0 while both failure holders start null.
    /// </summary>
    public class ImportResult
    {
        public int successCount { get; set; }

        public List<ImportFailureInfo> FailureInfoList { get; set; }

        public System.Data.DataTable FailureTable { get; set; }
    }

    public class ChargeImportFailureInfo
    {
        public string ProductCode { get; set; }

        public string Country { get; set; }

        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Unlike ImportResult, this type has no success count, only the failure list and table.
    /// </summary>
    public class ChargeImportResult
    {
        public List<ChargeImportFailureInfo> FailureInfoList { get; set; }

        public System.Data.DataTable FailureTable { get; set; }
    }

    /// <summary>
    /// Uses title and value where the tree nodes above use title and key, and it has no level.
    /// </summary>
    public class ProductTypeTreeSelectNode
    {
        public string title { get; set; }
        public string value { get; set; }

        public List<ProductTypeTreeSelectNode> children { get; set; }
    }

    public class ImportUpdateFailureInfo
    {
        public string ProductCode { get; set; }


        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Like ChargeImportResult, this type carries only failures, as a list and as a DataTable.
    /// </summary>
    public class ImportUpdateResult
    {
        public List<ImportUpdateFailureInfo> FailureInfoList { get; set; }

        public System.Data.DataTable FailureTable { get; set; }
    }
}
