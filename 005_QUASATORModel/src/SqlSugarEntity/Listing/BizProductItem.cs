/*
 * Holds one product record as a plain mutable object: identifiers, names, prices in several
 * currencies, dimensions and weights, listing text, image slots, customs data, battery and
 * certification details, and references to other systems. Each property is a get/set pair over its
 * own private field, with no validation, rounding, conversion or cross-field logic, so a value
 * comes back exactly as it was assigned. The nullable value types let a missing entry stay null,
 * apart from an entered zero or false. No call order is required; fields can be set in any
 * sequence.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUASATOR.Model.SqlSugarEntity.Listing
{
    /// <summary>
    /// BizProductItem:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class BizProductItem
    {
        /// <summary>
        /// The constructor body is empty, so a new instance has ID 0 and every other field null;
        /// nothing here supplies defaults or required values, so the caller must fill in whatever a
        /// consumer of the record expects.
        /// </summary>
        public BizProductItem()
        { }
        #region Model
        /// <summary>
        /// _ID is the only non-nullable value-type field in the class, so it can never hold null
        /// and an unset record reports 0 rather than a missing value.
        /// </summary>
        private int _ID;
        /// <summary>
        /// _RecordID is a string key held apart from the integer _ID; ParentRecordID further down
        /// points at a parent by this kind of value, per its comment, not by ID.
        /// </summary>
        private string _RecordID;
        private string _ProductCode;
        private string _CName;
        private string _EName;
        private string _DeptCode;
        private string _ProductKindCode;
        private string _ABCCode;
        private string _DrawNo;
        private string _ProductTypeCode;
        private string _Specs;
        /// <summary>
        /// Every numeric field from here on is nullable, so null means not entered and stays
        /// distinct from 0; C# lifted arithmetic on them gives null when any operand is null unless
        /// callers coalesce first.
        /// </summary>
        private decimal? _NetWeight;
        private string _CustomerProdCode;
        private string _CustomerID;
        private string _BarCode;
        /// <summary>
        /// Prices in different currencies are separate fields (_BuyPrice and _BuyPriceUSD here,
        /// _PurchasePriceRMB and _PurchasePriceUSD later); the class never converts between them,
        /// so each pair can disagree unless the writer keeps them in step.
        /// </summary>
        private decimal? _StandardPrice;
        private decimal? _BuyPrice;
        private decimal? _BuyPriceUSD;
        private decimal? _SellPrice;
        private decimal? _TaxRate;
        private string _PricingCode;
        private string _TranID;
        private string _VendorID;
        private string _LengthUnitCode;
        private string _InputUserID;
        /// <summary>
        /// The audit timestamps are nullable and never set automatically; their DateTime kind and
        /// time zone are whatever the writer supplied.
        /// </summary>
        private DateTime? _InputDate;
        private string _UpdateUserID;
        private DateTime? _UpdateDate;
        private string _Remark;
        /// <summary>
        /// _IsValid is a string, not a bool, so any text can be stored; code that reads it has to
        /// compare against the exact flag strings its writers use.
        /// </summary>
        private string _IsValid;
        private string _WeightUnitCode;
        /// <summary>
        /// _Length, _Width, _Height and _Volume are stored independently; no member derives one
        /// from the others.
        /// </summary>
        private decimal? _Length;
        private decimal? _GrossWeight;
        private decimal? _Width;
        private decimal? _Height;
        private string _PageMod;
        private decimal? _Volume;
        private string _Color;
        private string _UnitCode;
        private string _AssUnitCode;
        private decimal? _AssRate;
        private string _ProductUnitCode;
        private decimal? _ProductUnitRate;
        private string _ListingTitle;
        private string _Description;
        private string _Features;
        private string _Specification;
        private string _ConditionWarranty;
        private string _PackageContents;
        /// <summary>
        /// The twelve image slots are separate fields, 1 to 8 here and 9 to 12 declared later after
        /// _ParentRecordID, so code handling all images has to name each slot and order them by
        /// suffix.
        /// </summary>
        private string _ImageUrl1;
        private string _ImageUrl2;
        private string _ImageUrl3;
        private string _ImageUrl4;
        private string _ImageUrl5;
        private string _ImageUrl6;
        private string _ImageUrl7;
        private string _ImageUrl8;
        private decimal? _ShippingFee_US;
        private decimal? _ShippingFee_GBP;
        private decimal? _ShippingFee_AUD;
        private decimal? _ShippingFee_CAD;
        /// <summary>
        /// A null _Status is a state of its own, apart from any of the archive codes listed on the
        /// Status property.
        /// </summary>
        private int? _Status;
        private string _CustomsTitleCN;
        private string _CustomsTitleEN;
        private decimal? _DeclaredValue;
        private string _QualityRisk;
        private string _Infringement;
        private string _Area;
        private string _SpecialDimension;
        private string _CostLastUpdateUserID;
        private DateTime? _CostLastUpdate;
        private string _DefaultShipping;
        private string _eBayProhibited;
        private decimal? _DefectiveRate;
        private string _Brand;
        private string _Model;
        private string _Asin;
        private string _UPC;
        private string _EAN;
        private string _AmazonProhibited;
        private decimal? _PurchasePriceRMB;
        private decimal? _PurchasePriceUSD;
        /// <summary>
        /// _IsCombo is a nullable bool, so it has three states: true, false, and null for not set.
        /// </summary>
        private bool? _IsCombo;
        private decimal? _PackageLength;
        private decimal? _PackageHeight;
        private decimal? _PackageWidth;
        /// <summary>
        /// Variant attributes come as three value and attribute-name pairs; the six strings are
        /// independent, and nothing checks that a style value has a matching name.
        /// </summary>
        private string _Style1;
        private string _Style1AttrName;
        private string _Style2;
        private string _Style2AttrName;
        private string _Style3;
        private string _Style3AttrName;
        private string _ParentRecordID;
        private string _ImageUrl9;
        private string _ImageUrl10;
        private string _ImageUrl11;
        private string _ImageUrl12;
        private string _StoreID;
        /// <summary>
        /// _VariationSort is nullable, so callers that sort variants must decide where entries
        /// without a sort code go.
        /// </summary>
        private int? _VariationSort;
        private string _EbayCategoryID;
        private string _AmazonCategoryID;
        private string _AmazonItemType;
        private string _AmazonKeyword1;
        private string _AmazonKeyword2;
        private string _AmazonKeyword3;
        private string _AmazonKeyword4;
        private string _AmazonKeyword5;
        private string _AmazonBulletPoint1;
        private string _AmazonBulletPoint2;
        private string _AmazonBulletPoint3;
        private string _AmazonBulletPoint4;
        private string _AmazonBulletPoint5;
        private string _PurchaseUserID;
        private string _VendorSKU;
        private string _WarehouseSKU;
        private string _Ingredients;
        /// <summary>
        /// The two image timestamps are separate nullable fields; nothing here compares them or
        /// updates one when the other changes.
        /// </summary>
        private DateTime? _ImageUPdateTime;
        private DateTime? _ImageServerUPdateTime;
        private decimal? _packaging_cost;
        private string _VendorPdtLink;
        private string _Material;
        private decimal? _DeclaredWeight;
        private string _HSCODE;
        private int? _PurchasePeriodDays;
        /// <summary>
        /// _VolDivisionWeight is stored as given, not computed from dimensions or weights in this
        /// class.
        /// </summary>
        private decimal? _VolDivisionWeight;
        private string _OpreationUsers;
        private decimal? _OtherCost;
        private int? _PackingQty;
        private decimal? _TaxRebateRate;
        private decimal? _SuggestedSellingPriceUSD;
        private string _CostRemark;
        private string _BoxGauge;
        private decimal? _BoxWeight;
        private decimal? _BoxVolume;
        private string _PackagingRequireMents;
        /// <summary>
        /// The battery fields mix text (type, times, instructions) with numbers (count, capacity,
        /// voltage, watt-hours); only the numeric ones can be null as opposed to empty text.
        /// </summary>
        private string _ExBatteryInfo;
        private string _BatteryType;
        private int? _BatteryNumber;
        private decimal? _BatteryCapacity;
        private decimal? _BatteryVoltage;
        private decimal? _BatteryWattHour;
        private string _BatteryChargingTime;
        private string _BatteryLifeTime;
        private string _BatteryChargingInstruct;
        private string _BatteryQualify;
        private string _QCMethod;
        private string _QCPrecautions;
        /// <summary>
        /// The certification and audit fields are all free-text strings, so an answer of yes, no or
        /// a list of documents is recorded in whatever wording the writer chose.
        /// </summary>
        private string _CertifyCategory;
        private string _CategoryAuditInvolved;
        private string _Certifications;
        private string _CategoryAuditCertify;
        private string _QSCertify;
        private string _FactoryCertify;
        private string _OtherCertify;
        private string _ProductUse;
        private string _Label;
        /// <summary>
        /// The two external references have different types, _K3CloudFID an int? and
        /// _K3CloudFBaseUnitID a string, so they cannot be joined or compared directly without
        /// conversion.
        /// </summary>
        private int? _K3CloudFID;
        private string _K3CloudFBaseUnitID;
        private int? _minOrderQty;
        private string _Message1688;
        public int ID
        {
            // Setting ID leaves RecordID unchanged and the reverse is true as well; the two
            // identifiers are never synchronised here.
            set { _ID = value; }
            get { return _ID; }
        }
        public string RecordID
        {
            set { _RecordID = value; }
            get { return _RecordID; }
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode
        {
            // ProductCode is not checked for uniqueness or format; duplicates or empty codes are
            // accepted as given.
            set { _ProductCode = value; }
            get { return _ProductCode; }
        }
        /// <summary>
        /// 中文名称
        /// </summary>
        public string CName
        {
            set { _CName = value; }
            get { return _CName; }
        }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string EName
        {
            set { _EName = value; }
            get { return _EName; }
        }
        /// <summary>
        /// 部门代码
        /// </summary>
        public string DeptCode
        {
            set { _DeptCode = value; }
            get { return _DeptCode; }
        }
        /// <summary>
        /// 产品类别代码
        /// </summary>
        public string ProductKindCode
        {
            set { _ProductKindCode = value; }
            get { return _ProductKindCode; }
        }
        /// <summary>
        /// 现金等价代码
        /// </summary>
        public string ABCCode
        {
            set { _ABCCode = value; }
            get { return _ABCCode; }
        }
        /// <summary>
        /// 图纸编号
        /// </summary>
        public string DrawNo
        {
            set { _DrawNo = value; }
            get { return _DrawNo; }
        }
        /// <summary>
        /// 产品类型代码
        /// </summary>
        public string ProductTypeCode
        {
            set { _ProductTypeCode = value; }
            get { return _ProductTypeCode; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Specs
        {
            set { _Specs = value; }
            get { return _Specs; }
        }
        /// <summary>
        /// 净重
        /// </summary>
        public decimal? NetWeight
        {
            set { _NetWeight = value; }
            get { return _NetWeight; }
        }
        /// <summary>
        /// 客户产品编码
        /// </summary>
        public string CustomerProdCode
        {
            set { _CustomerProdCode = value; }
            get { return _CustomerProdCode; }
        }
        /// <summary>
        /// 指定客户ID
        /// </summary>
        public string CustomerID
        {
            set { _CustomerID = value; }
            get { return _CustomerID; }
        }
        /// <summary>
        /// 产品条形码
        /// </summary>
        public string BarCode
        {
            set { _BarCode = value; }
            get { return _BarCode; }
        }
        /// <summary>
        /// 标准价格
        /// </summary>
        public decimal? StandardPrice
        {
            // StandardPrice, SellPrice and the purchase prices are unrelated fields; none is
            // derived from another, so changing a cost does not update any selling price.
            set { _StandardPrice = value; }
            get { return _StandardPrice; }
        }
        /// <summary>
        /// 指定供应商的采购单价(RMB计价)
        /// </summary>
        public decimal? BuyPrice
        {
            // BuyPrice and BuyPriceUSD are written separately; assigning one does not clear or
            // recompute the other.
            set { _BuyPrice = value; }
            get { return _BuyPrice; }
        }
        /// <summary>
        /// 指定供应商的采购单价(USD计价)
        /// </summary>
        public decimal? BuyPriceUSD
        {
            set { _BuyPriceUSD = value; }
            get { return _BuyPriceUSD; }
        }
        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal? SellPrice
        {
            set { _SellPrice = value; }
            get { return _SellPrice; }
        }
        /// <summary>
        /// 采购增值税率
        /// </summary>
        public decimal? TaxRate
        {
            // The setter accepts any decimal, so whether a rate is written as 13 or 0.13 is fixed
            // only by agreement among the code that reads and writes it.
            set { _TaxRate = value; }
            get { return _TaxRate; }
        }
        /// <summary>
        /// 计价方式
        /// </summary>
        public string PricingCode
        {
            set { _PricingCode = value; }
            get { return _PricingCode; }
        }
        /// <summary>
        /// 行业代码
        /// </summary>
        public string TranID
        {
            set { _TranID = value; }
            get { return _TranID; }
        }
        /// <summary>
        /// 采购供应商
        /// </summary>
        public string VendorID
        {
            set { _VendorID = value; }
            get { return _VendorID; }
        }
        /// <summary>
        /// 长度单位
        /// </summary>
        public string LengthUnitCode
        {
            set { _LengthUnitCode = value; }
            get { return _LengthUnitCode; }
        }
        /// <summary>
        /// 录入人
        /// </summary>
        public string InputUserID
        {
            set { _InputUserID = value; }
            get { return _InputUserID; }
        }
        /// <summary>
        /// 录入日期
        /// </summary>
        public DateTime? InputDate
        {
            // InputDate is not filled automatically on creation; a record built without it keeps
            // null.
            set { _InputDate = value; }
            get { return _InputDate; }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdateUserID
        {
            set { _UpdateUserID = value; }
            get { return _UpdateUserID; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? UpdateDate
        {
            // Setting UpdateDate does not touch UpdateUserID; each audit value must be assigned on
            // its own.
            set { _UpdateDate = value; }
            get { return _UpdateDate; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            set { _Remark = value; }
            get { return _Remark; }
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValid
        {
            // Because IsValid is text, a value such as "1" and one such as "Y" are both stored
            // without complaint; readers must agree on one spelling.
            set { _IsValid = value; }
            get { return _IsValid; }
        }
        /// <summary>
        /// 重量单位
        /// </summary>
        public string WeightUnitCode
        {
            set { _WeightUnitCode = value; }
            get { return _WeightUnitCode; }
        }
        /// <summary>
        /// 长
        /// </summary>
        public decimal? Length
        {
            set { _Length = value; }
            get { return _Length; }
        }
        /// <summary>
        /// 毛重
        /// </summary>
        public decimal? GrossWeight
        {
            set { _GrossWeight = value; }
            get { return _GrossWeight; }
        }
        /// <summary>
        /// 宽
        /// </summary>
        public decimal? Width
        {
            set { _Width = value; }
            get { return _Width; }
        }
        /// <summary>
        /// 高
        /// </summary>
        public decimal? Height
        {
            set { _Height = value; }
            get { return _Height; }
        }
        /// <summary>
        /// 体积计算方式
        /// </summary>
        public string PageMod
        {
            // PageMod is stored as text and nothing in this class applies it; Volume below keeps
            // whatever was assigned regardless of the mode recorded here.
            set { _PageMod = value; }
            get { return _PageMod; }
        }
        /// <summary>
        /// M3
        /// </summary>
        public decimal? Volume
        {
            // Volume is never recalculated from Length, Width or Height, so callers that change
            // dimensions must update it themselves.
            set { _Volume = value; }
            get { return _Volume; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public string Color
        {
            set { _Color = value; }
            get { return _Color; }
        }
        /// <summary>
        /// 默认计量单位
        /// </summary>
        public string UnitCode
        {
            set { _UnitCode = value; }
            get { return _UnitCode; }
        }
        /// <summary>
        /// 辅助单位
        /// </summary>
        public string AssUnitCode
        {
            set { _AssUnitCode = value; }
            get { return _AssUnitCode; }
        }
        /// <summary>
        /// 辅助单位数量
        /// </summary>
        public decimal? AssRate
        {
            set { _AssRate = value; }
            get { return _AssRate; }
        }
        /// <summary>
        /// 产品单位
        /// </summary>
        public string ProductUnitCode
        {
            set { _ProductUnitCode = value; }
            get { return _ProductUnitCode; }
        }
        /// <summary>
        /// 产品单位系数
        /// </summary>
        public decimal? ProductUnitRate
        {
            set { _ProductUnitRate = value; }
            get { return _ProductUnitRate; }
        }
        /// <summary>
        /// Listing标题
        /// </summary>
        public string ListingTitle
        {
            // No length limit is enforced on the listing text fields; any limit comes only from
            // the storage or the consuming platform.
            set { _ListingTitle = value; }
            get { return _ListingTitle; }
        }
        /// <summary>
        /// Listing描述
        /// </summary>
        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }
        /// <summary>
        /// 特征
        /// </summary>
        public string Features
        {
            set { _Features = value; }
            get { return _Features; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Specification
        {
            set { _Specification = value; }
            get { return _Specification; }
        }
        /// <summary>
        /// 保修条件
        /// </summary>
        public string ConditionWarranty
        {
            set { _ConditionWarranty = value; }
            get { return _ConditionWarranty; }
        }
        /// <summary>
        /// 包裹里的产品
        /// </summary>
        public string PackageContents
        {
            set { _PackageContents = value; }
            get { return _PackageContents; }
        }
        /// <summary>
        /// 产品图片1
        /// </summary>
        public string ImageUrl1
        {
            // Each image slot may be null or hold any string; nothing requires slots to be filled
            // in order, so slot 3 can be set while slot 2 is null.
            set { _ImageUrl1 = value; }
            get { return _ImageUrl1; }
        }
        /// <summary>
        /// 产品图片2
        /// </summary>
        public string ImageUrl2
        {
            set { _ImageUrl2 = value; }
            get { return _ImageUrl2; }
        }
        /// <summary>
        /// 产品图片3
        /// </summary>
        public string ImageUrl3
        {
            set { _ImageUrl3 = value; }
            get { return _ImageUrl3; }
        }
        /// <summary>
        /// 产品图片4
        /// </summary>
        public string ImageUrl4
        {
            set { _ImageUrl4 = value; }
            get { return _ImageUrl4; }
        }
        /// <summary>
        /// 产品图片5
        /// </summary>
        public string ImageUrl5
        {
            set { _ImageUrl5 = value; }
            get { return _ImageUrl5; }
        }
        /// <summary>
        /// 产品图片6
        /// </summary>
        public string ImageUrl6
        {
            set { _ImageUrl6 = value; }
            get { return _ImageUrl6; }
        }
        /// <summary>
        /// 产品图片7
        /// </summary>
        public string ImageUrl7
        {
            set { _ImageUrl7 = value; }
            get { return _ImageUrl7; }
        }
        /// <summary>
        /// 产品图片8
        /// </summary>
        public string ImageUrl8
        {
            set { _ImageUrl8 = value; }
            get { return _ImageUrl8; }
        }
        /// <summary>
        /// 美国国际运费
        /// </summary>
        public decimal? ShippingFee_US
        {
            set { _ShippingFee_US = value; }
            get { return _ShippingFee_US; }
        }
        /// <summary>
        /// 英国国际运费
        /// </summary>
        public decimal? ShippingFee_GBP
        {
            set { _ShippingFee_GBP = value; }
            get { return _ShippingFee_GBP; }
        }
        /// <summary>
        /// 澳大利亚国际运费
        /// </summary>
        public decimal? ShippingFee_AUD
        {
            set { _ShippingFee_AUD = value; }
            get { return _ShippingFee_AUD; }
        }
        /// <summary>
        /// 加拿大国际运费
        /// </summary>
        public decimal? ShippingFee_CAD
        {
            set { _ShippingFee_CAD = value; }
            get { return _ShippingFee_CAD; }
        }
        /// <summary>
        /// 归档状态: 0-未归档, 1-部分归档(可编辑归档), 2-已归档(不能编辑), 3-作废
        /// </summary>
        public int? Status
        {
            // The setter stores any int or null; keeping the value within the archive codes listed
            // above is left to callers, and nothing here blocks edits when the code means
            // archived.
            set { _Status = value; }
            get { return _Status; }
        }
        /// <summary>
        /// 报关单中文品名
        /// </summary>
        public string CustomsTitleCN
        {
            set { _CustomsTitleCN = value; }
            get { return _CustomsTitleCN; }
        }
        /// <summary>
        /// 报关单英文品名
        /// </summary>
        public string CustomsTitleEN
        {
            set { _CustomsTitleEN = value; }
            get { return _CustomsTitleEN; }
        }
        /// <summary>
        /// 报关货值，单位USD，2个小数点
        /// </summary>
        public decimal? DeclaredValue
        {
            // The setter does not round, so although the comment specifies two decimal places,
            // assigning 12.345 keeps 12.345 until some caller rounds it.
            set { _DeclaredValue = value; }
            get { return _DeclaredValue; }
        }
        /// <summary>
        /// 质量风险描述
        /// </summary>
        public string QualityRisk
        {
            set { _QualityRisk = value; }
            get { return _QualityRisk; }
        }
        /// <summary>
        /// 侵权描述
        /// </summary>
        public string Infringement
        {
            set { _Infringement = value; }
            get { return _Infringement; }
        }
        /// <summary>
        /// 产品估值计算器成本归档1: A区; 留空:B区
        /// </summary>
        public string Area
        {
            // Area is compared as text by whatever reads it; the class does not normalise case or
            // whitespace, so extra spaces would make a value differ.
            set { _Area = value; }
            get { return _Area; }
        }
        /// <summary>
        /// 述异形件尺寸:Super Size(超大); Irregular Size(异形); 空(常规)
        /// </summary>
        public string SpecialDimension
        {
            // SpecialDimension is free text, so a reader matching on the listed labels needs the
            // exact spelling the writer used.
            set { _SpecialDimension = value; }
            get { return _SpecialDimension; }
        }
        /// <summary>
        /// 成本审核人
        /// </summary>
        public string CostLastUpdateUserID
        {
            set { _CostLastUpdateUserID = value; }
            get { return _CostLastUpdateUserID; }
        }
        /// <summary>
        /// 成本最后更新时间
        /// </summary>
        public DateTime? CostLastUpdate
        {
            // CostLastUpdate and CostLastUpdateUserID are not set when a cost field changes;
            // callers editing costs must set both themselves.
            set { _CostLastUpdate = value; }
            get { return _CostLastUpdate; }
        }
        /// <summary>
        /// 默认运输方式
        /// </summary>
        public string DefaultShipping
        {
            set { _DefaultShipping = value; }
            get { return _DefaultShipping; }
        }
        /// <summary>
        /// eBay禁售
        /// </summary>
        public string eBayProhibited
        {
            // The prohibition markers are strings, not bools, so the stored spelling decides how
            // readers interpret them.
            set { _eBayProhibited = value; }
            get { return _eBayProhibited; }
        }
        /// <summary>
        /// 次品率
        /// </summary>
        public decimal? DefectiveRate
        {
            // DefectiveRate accepts any decimal, including negatives or values above 1 or 100; the
            // class keeps no range.
            set { _DefectiveRate = value; }
            get { return _DefectiveRate; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand
        {
            set { _Brand = value; }
            get { return _Brand; }
        }
        /// <summary>
        /// 型号
        /// </summary>
        public string Model
        {
            set { _Model = value; }
            get { return _Model; }
        }
        /// <summary>
        /// ASIN
        /// </summary>
        public string Asin
        {
            set { _Asin = value; }
            get { return _Asin; }
        }
        /// <summary>
        /// UPC
        /// </summary>
        public string UPC
        {
            set { _UPC = value; }
            get { return _UPC; }
        }
        /// <summary>
        /// EAN
        /// </summary>
        public string EAN
        {
            set { _EAN = value; }
            get { return _EAN; }
        }
        /// <summary>
        /// Amazon禁售
        /// </summary>
        public string AmazonProhibited
        {
            set { _AmazonProhibited = value; }
            get { return _AmazonProhibited; }
        }
        /// <summary>
        /// 采购价(RMB)
        /// </summary>
        public decimal? PurchasePriceRMB
        {
            // PurchasePriceRMB and PurchasePriceUSD are separate from BuyPrice and BuyPriceUSD
            // above; the class relates none of the four.
            set { _PurchasePriceRMB = value; }
            get { return _PurchasePriceRMB; }
        }
        /// <summary>
        /// 采购价(USD)
        /// </summary>
        public decimal? PurchasePriceUSD
        {
            set { _PurchasePriceUSD = value; }
            get { return _PurchasePriceUSD; }
        }
        /// <summary>
        /// 是否产品组合(是-True, 否-False)
        /// </summary>
        public bool? IsCombo
        {
            // Readers must handle null as well as true and false, for example with
            // GetValueOrDefault() or an explicit null check, before branching on IsCombo.
            set { _IsCombo = value; }
            get { return _IsCombo; }
        }
        /// <summary>
        /// 长(CM)
        /// </summary>
        public decimal? PackageLength
        {
            // The package dimensions are in centimetres per their comments, while the plain
            // Length, Width and Height comments give no unit; no conversion is made between them.
            set { _PackageLength = value; }
            get { return _PackageLength; }
        }
        /// <summary>
        /// 高(CM)
        /// </summary>
        public decimal? PackageHeight
        {
            set { _PackageHeight = value; }
            get { return _PackageHeight; }
        }
        /// <summary>
        /// 宽 (CM)
        /// </summary>
        public decimal? PackageWidth
        {
            set { _PackageWidth = value; }
            get { return _PackageWidth; }
        }
        /// <summary>
        /// 样式1
        /// </summary>
        public string Style1
        {
            set { _Style1 = value; }
            get { return _Style1; }
        }
        /// <summary>
        /// 样式1属性名
        /// </summary>
        public string Style1AttrName
        {
            set { _Style1AttrName = value; }
            get { return _Style1AttrName; }
        }
        /// <summary>
        /// 样式2
        /// </summary>
        public string Style2
        {
            set { _Style2 = value; }
            get { return _Style2; }
        }
        /// <summary>
        /// 样式2属性名
        /// </summary>
        public string Style2AttrName
        {
            set { _Style2AttrName = value; }
            get { return _Style2AttrName; }
        }
        /// <summary>
        /// 样式3
        /// </summary>
        public string Style3
        {
            set { _Style3 = value; }
            get { return _Style3; }
        }
        /// <summary>
        /// 样式3属性名
        /// </summary>
        public string Style3AttrName
        {
            set { _Style3AttrName = value; }
            get { return _Style3AttrName; }
        }
        /// <summary>
        /// 父产品RecordID，指当前记录被父产品选用
        /// </summary>
        public string ParentRecordID
        {
            // ParentRecordID is a plain string with no check that the referenced record exists or
            // that a record does not name itself as its own parent.
            set { _ParentRecordID = value; }
            get { return _ParentRecordID; }
        }
        /// <summary>
        /// 产品图片9
        /// </summary>
        public string ImageUrl9
        {
            // ImageUrl9 to ImageUrl12 behave the same as slots 1 to 8; they are only declared
            // later in the class.
            set { _ImageUrl9 = value; }
            get { return _ImageUrl9; }
        }
        /// <summary>
        /// 产品图片10
        /// </summary>
        public string ImageUrl10
        {
            set { _ImageUrl10 = value; }
            get { return _ImageUrl10; }
        }
        /// <summary>
        /// 产品图片11
        /// </summary>
        public string ImageUrl11
        {
            set { _ImageUrl11 = value; }
            get { return _ImageUrl11; }
        }
        /// <summary>
        /// 产品图片12
        /// </summary>
        public string ImageUrl12
        {
            set { _ImageUrl12 = value; }
            get { return _ImageUrl12; }
        }
        /// <summary>
        /// 所属店铺ID
        /// </summary>
        public string StoreID
        {
            // StoreID is an unchecked string; nothing here ties it to a store record.
            set { _StoreID = value; }
            get { return _StoreID; }
        }
        /// <summary>
        /// 变体产品排序码
        /// </summary>
        public int? VariationSort
        {
            // Two variants may hold the same VariationSort value; nothing here keeps the codes
            // unique.
            set { _VariationSort = value; }
            get { return _VariationSort; }
        }
        /// <summary>
        /// eBay类目ID
        /// </summary>
        public string EbayCategoryID
        {
            set { _EbayCategoryID = value; }
            get { return _EbayCategoryID; }
        }
        /// <summary>
        /// Amazon类目ID
        /// </summary>
        public string AmazonCategoryID
        {
            set { _AmazonCategoryID = value; }
            get { return _AmazonCategoryID; }
        }
        /// <summary>
        /// Amazon类目名称
        /// </summary>
        public string AmazonItemType
        {
            set { _AmazonItemType = value; }
            get { return _AmazonItemType; }
        }
        /// <summary>
        /// Amazon关键词1
        /// </summary>
        public string AmazonKeyword1
        {
            // The five keyword fields are independent strings, not a list; empty slots in the
            // middle are allowed.
            set { _AmazonKeyword1 = value; }
            get { return _AmazonKeyword1; }
        }
        /// <summary>
        /// Amazon关键词2
        /// </summary>
        public string AmazonKeyword2
        {
            set { _AmazonKeyword2 = value; }
            get { return _AmazonKeyword2; }
        }
        /// <summary>
        /// Amazon关键词3
        /// </summary>
        public string AmazonKeyword3
        {
            set { _AmazonKeyword3 = value; }
            get { return _AmazonKeyword3; }
        }
        /// <summary>
        /// Amazon关键词4
        /// </summary>
        public string AmazonKeyword4
        {
            set { _AmazonKeyword4 = value; }
            get { return _AmazonKeyword4; }
        }
        /// <summary>
        /// Amazon关键词5
        /// </summary>
        public string AmazonKeyword5
        {
            set { _AmazonKeyword5 = value; }
            get { return _AmazonKeyword5; }
        }
        /// <summary>
        /// 五行描述1
        /// </summary>
        public string AmazonBulletPoint1
        {
            // The five bullet-point fields are likewise separate, so code that builds a list from
            // them must skip null entries itself.
            set { _AmazonBulletPoint1 = value; }
            get { return _AmazonBulletPoint1; }
        }
        /// <summary>
        /// 五行描述2
        /// </summary>
        public string AmazonBulletPoint2
        {
            set { _AmazonBulletPoint2 = value; }
            get { return _AmazonBulletPoint2; }
        }
        /// <summary>
        /// 五行描述3
        /// </summary>
        public string AmazonBulletPoint3
        {
            set { _AmazonBulletPoint3 = value; }
            get { return _AmazonBulletPoint3; }
        }
        /// <summary>
        /// 五行描述4
        /// </summary>
        public string AmazonBulletPoint4
        {
            set { _AmazonBulletPoint4 = value; }
            get { return _AmazonBulletPoint4; }
        }
        /// <summary>
        /// 五行描述5
        /// </summary>
        public string AmazonBulletPoint5
        {
            set { _AmazonBulletPoint5 = value; }
            get { return _AmazonBulletPoint5; }
        }
        /// <summary>
        /// 采购人
        /// </summary>
        public string PurchaseUserID
        {
            set { _PurchaseUserID = value; }
            get { return _PurchaseUserID; }
        }
        /// <summary>
        /// 供应商SKU
        /// </summary>
        public string VendorSKU
        {
            set { _VendorSKU = value; }
            get { return _VendorSKU; }
        }
        /// <summary>
        /// 仓库SKU
        /// </summary>
        public string WarehouseSKU
        {
            set { _WarehouseSKU = value; }
            get { return _WarehouseSKU; }
        }
        /// <summary>
        /// 成分
        /// </summary>
        public string Ingredients
        {
            set { _Ingredients = value; }
            get { return _Ingredients; }
        }
        /// <summary>
        /// 图片更新时间
        /// </summary>
        public DateTime? ImageUPdateTime
        {
            // Neither image timestamp is updated when an ImageUrl property changes; callers that
            // replace images must set them.
            set { _ImageUPdateTime = value; }
            get { return _ImageUPdateTime; }
        }
        /// <summary>
        /// 最新图片与ERP产品资料一致的最小图片更新时间
        /// </summary>
        public DateTime? ImageServerUPdateTime
        {
            set { _ImageServerUPdateTime = value; }
            get { return _ImageServerUPdateTime; }
        }
        /// <summary>
        /// 包材费用
        /// </summary>
        public decimal? packaging_cost
        {
            // packaging_cost, OtherCost and the price fields are never summed here; any total cost
            // is computed elsewhere.
            set { _packaging_cost = value; }
            get { return _packaging_cost; }
        }
        /// <summary>
        /// 供应商产品链接
        /// </summary>
        public string VendorPdtLink
        {
            set { _VendorPdtLink = value; }
            get { return _VendorPdtLink; }
        }
        /// <summary>
        /// 材料
        /// </summary>
        public string Material
        {
            set { _Material = value; }
            get { return _Material; }
        }
        /// <summary>
        /// 申报重量(KG)
        /// </summary>
        public decimal? DeclaredWeight
        {
            // DeclaredWeight is kept apart from NetWeight and GrossWeight, and none of the three
            // is derived from another.
            set { _DeclaredWeight = value; }
            get { return _DeclaredWeight; }
        }
        /// <summary>
        /// HS CODE
        /// </summary>
        public string HSCODE
        {
            set { _HSCODE = value; }
            get { return _HSCODE; }
        }
        /// <summary>
        /// 采购周期(天)
        /// </summary>
        public int? PurchasePeriodDays
        {
            // PurchasePeriodDays is an int? with no lower bound, so 0 or negative values are
            // accepted as given.
            set { _PurchasePeriodDays = value; }
            get { return _PurchasePeriodDays; }
        }
        /// <summary>
        /// 体积重KG：1000KG/固定泡重
        /// </summary>
        public decimal? VolDivisionWeight
        {
            set { _VolDivisionWeight = value; }
            get { return _VolDivisionWeight; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OpreationUsers
        {
            set { _OpreationUsers = value; }
            get { return _OpreationUsers; }
        }
        /// <summary>
        /// 其他成本
        /// </summary>
        public decimal? OtherCost
        {
            set { _OtherCost = value; }
            get { return _OtherCost; }
        }
        /// <summary>
        /// 外箱装箱量
        /// </summary>
        public int? PackingQty
        {
            // PackingQty, BoxWeight and BoxVolume are independent; the class does not divide box
            // figures by the packing quantity.
            set { _PackingQty = value; }
            get { return _PackingQty; }
        }
        /// <summary>
        /// 退税率
        /// </summary>
        public decimal? TaxRebateRate
        {
            // TaxRebateRate is stored separately from TaxRate; the class does not combine the two.
            set { _TaxRebateRate = value; }
            get { return _TaxRebateRate; }
        }
        /// <summary>
        /// 建议售价USD
        /// </summary>
        public decimal? SuggestedSellingPriceUSD
        {
            set { _SuggestedSellingPriceUSD = value; }
            get { return _SuggestedSellingPriceUSD; }
        }
        /// <summary>
        /// 成本备注
        /// </summary>
        public string CostRemark
        {
            set { _CostRemark = value; }
            get { return _CostRemark; }
        }
        /// <summary>
        /// 箱规
        /// </summary>
        public string BoxGauge
        {
            // BoxGauge is text while BoxWeight and BoxVolume are numbers, so box dimensions in
            // BoxGauge cannot be used in arithmetic without parsing.
            set { _BoxGauge = value; }
            get { return _BoxGauge; }
        }
        /// <summary>
        /// 外箱重量
        /// </summary>
        public decimal? BoxWeight
        {
            set { _BoxWeight = value; }
            get { return _BoxWeight; }
        }
        /// <summary>
        /// 外箱体积
        /// </summary>
        public decimal? BoxVolume
        {
            set { _BoxVolume = value; }
            get { return _BoxVolume; }
        }
        /// <summary>
        /// 包装要求
        /// </summary>
        public string PackagingRequireMents
        {
            set { _PackagingRequireMents = value; }
            get { return _PackagingRequireMents; }
        }
        /// <summary>
        /// 电池说明
        /// </summary>
        public string ExBatteryInfo
        {
            set { _ExBatteryInfo = value; }
            get { return _ExBatteryInfo; }
        }
        /// <summary>
        /// 电池类型
        /// </summary>
        public string BatteryType
        {
            set { _BatteryType = value; }
            get { return _BatteryType; }
        }
        /// <summary>
        /// 电池数量
        /// </summary>
        public int? BatteryNumber
        {
            // BatteryNumber is an int? so it distinguishes no batteries entered (null) from zero
            // batteries.
            set { _BatteryNumber = value; }
            get { return _BatteryNumber; }
        }
        /// <summary>
        /// 电池容量(MAH)
        /// </summary>
        public decimal? BatteryCapacity
        {
            set { _BatteryCapacity = value; }
            get { return _BatteryCapacity; }
        }
        /// <summary>
        /// 电压
        /// </summary>
        public decimal? BatteryVoltage
        {
            set { _BatteryVoltage = value; }
            get { return _BatteryVoltage; }
        }
        /// <summary>
        /// 瓦时数
        /// </summary>
        public decimal? BatteryWattHour
        {
            // BatteryWattHour is not computed from BatteryCapacity and BatteryVoltage; a record
            // with capacity 2000 and voltage 3.7 keeps whatever watt-hour value was assigned, even
            // null.
            set { _BatteryWattHour = value; }
            get { return _BatteryWattHour; }
        }
        /// <summary>
        /// 充电时间
        /// </summary>
        public string BatteryChargingTime
        {
            // The charging and life-time values are text, so units and formats are whatever the
            // writer entered.
            set { _BatteryChargingTime = value; }
            get { return _BatteryChargingTime; }
        }
        /// <summary>
        /// 使用时间
        /// </summary>
        public string BatteryLifeTime
        {
            set { _BatteryLifeTime = value; }
            get { return _BatteryLifeTime; }
        }
        /// <summary>
        /// 充电方式
        /// </summary>
        public string BatteryChargingInstruct
        {
            set { _BatteryChargingInstruct = value; }
            get { return _BatteryChargingInstruct; }
        }
        /// <summary>
        /// 合格码
        /// </summary>
        public string BatteryQualify
        {
            set { _BatteryQualify = value; }
            get { return _BatteryQualify; }
        }
        /// <summary>
        /// QC性能测试方法
        /// </summary>
        public string QCMethod
        {
            set { _QCMethod = value; }
            get { return _QCMethod; }
        }
        /// <summary>
        /// 注意事项
        /// </summary>
        public string QCPrecautions
        {
            set { _QCPrecautions = value; }
            get { return _QCPrecautions; }
        }
        /// <summary>
        /// 认证类别
        /// </summary>
        public string CertifyCategory
        {
            set { _CertifyCategory = value; }
            get { return _CertifyCategory; }
        }
        /// <summary>
        /// 是否涉及类目审核
        /// </summary>
        public string CategoryAuditInvolved
        {
            // CategoryAuditInvolved is a string, not a bool, so its yes or no answer depends on
            // the exact text stored.
            set { _CategoryAuditInvolved = value; }
            get { return _CategoryAuditInvolved; }
        }
        /// <summary>
        /// 资质证据(COA,GSV,MSD 等)文件有无
        /// </summary>
        public string Certifications
        {
            set { _Certifications = value; }
            get { return _Certifications; }
        }
        /// <summary>
        /// 类目审核证据(FDA,EPA等)有无
        /// </summary>
        public string CategoryAuditCertify
        {
            set { _CategoryAuditCertify = value; }
            get { return _CategoryAuditCertify; }
        }
        /// <summary>
        /// 3C CB SAA UL 等质量认证,提供资质
        /// </summary>
        public string QSCertify
        {
            set { _QSCertify = value; }
            get { return _QSCertify; }
        }
        /// <summary>
        /// 工厂认证资 ASTM SEDEX BSCI等附检测报告
        /// </summary>
        public string FactoryCertify
        {
            set { _FactoryCertify = value; }
            get { return _FactoryCertify; }
        }
        /// <summary>
        /// 其他认证( 书籍提供 ISBN 药品 A 类(食用)认证,B类提供执照许可证,玩具提供
        /// </summary>
        public string OtherCertify
        {
            set { _OtherCertify = value; }
            get { return _OtherCertify; }
        }
        /// <summary>
        /// 产品用途(必须将产品用法说明写满)
        /// </summary>
        public string ProductUse
        {
            set { _ProductUse = value; }
            get { return _ProductUse; }
        }
        /// <summary>
        /// 产品标签
        /// </summary>
        public string Label
        {
            set { _Label = value; }
            get { return _Label; }
        }
        /// <summary>
        /// 金蝶云系统中的物料内码FID
        /// </summary>
        public int? K3CloudFID
        {
            // K3CloudFID is nullable, so a product not linked to that system reads null rather
            // than 0.
            set { _K3CloudFID = value; }
            get { return _K3CloudFID; }
        }
        /// <summary>
        /// 金蝶云系统中的物料内码FBaseUnitID
        /// </summary>
        public string K3CloudFBaseUnitID
        {
            set { _K3CloudFBaseUnitID = value; }
            get { return _K3CloudFBaseUnitID; }
        }
        /// <summary>
        /// 该产品最小采满量
        /// </summary>
        public int? minOrderQty
        {
            // minOrderQty accepts any int or null; nothing here compares it with PackingQty or any
            // order quantity.
            set { _minOrderQty = value; }
            get { return _minOrderQty; }
        }
        /// <summary>
        /// 对应1688的产品RecordID
        /// </summary>
        public string Message1688
        {
            // Message1688 holds an unchecked string reference; nothing here verifies that the
            // record it names exists.
            set { _Message1688 = value; }
            get { return _Message1688; }
        }
        #endregion Model

    }
}
