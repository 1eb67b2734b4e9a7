/*
 * Holds one product master record as a flat set of mutable values: identity, names, prices,
 * dimensions and weights, marketplace listing text, customs data, battery details and
 * certifications. Each property in the Model region stores and returns its value directly, with no
 * validation, conversion or cross-field calculation, so what one caller sets is what the next
 * caller reads. A new instance holds C# defaults except for a handful of fields given explicit
 * initial values below. The three auto-properties at the end carry vendor, currency and stock text
 * alongside the record.
 */
using System;

// 必须加载以下命名空间
using SqlSugar;
namespace QUASATOR.Model.BaseData
{
    ///<summary>
    /// 产品档案信息
    ///</summary> 
    public class BizProductItem
    {
        /// <summary>
        /// The constructor does nothing, so a new item holds only field defaults: strings and
        /// nullable values start null, ID and Status start at 0, IsCombo starts false, and the few
        /// initialized fields take their stated values.
        /// </summary>
        public BizProductItem()
        { }
        #region Model
        /// <summary>
        /// Backing store for ID; as a plain int it reads 0 on any item that has not been given a
        /// key, and that 0 looks the same as a stored key of 0.
        /// </summary>
        private int _id;
        /// <summary>
        /// Text identifier held apart from the numeric ID; nothing in this class assigns it, and
        /// ParentRecordID uses the same string type.
        /// </summary>
        private string _recordid;
        /// <summary>
        /// Backing store for ProductCode; the class does not require, trim or de-duplicate it, so
        /// an item may carry a null or repeated code.
        /// </summary>
        private string _productcode;
        private string _cname;
        private string _ename;
        private string _deptcode;
        private string _productkindcode;
        private string _abccode;
        private string _drawno;
        private string _producttypecode;
        private string _specs;
        /// <summary>
        /// Net weight starts null, whereas GrossWeight starts at 0M below, so a new item reports no
        /// net weight but a gross weight of zero.
        /// </summary>
        private decimal? _netweight;
        private string _customerprodcode;
        private string _customerid;
        private string _barcode;
        /// <summary>
        /// Prices from here to the tax rate are nullable and start null; null means nothing
        /// recorded and 0 is a stored zero. In C#, arithmetic with a null decimal? yields null, so
        /// BuyPrice null plus 3 evaluates to null, not 3.
        /// </summary>
        private decimal? _standardprice;
        private decimal? _buyprice;
        /// <summary>
        /// BuyPriceUSD is kept apart from BuyPrice; neither is converted from the other, so
        /// changing one leaves the other as it was.
        /// </summary>
        private decimal? _buypriceusd;
        private decimal? _sellprice;
        /// <summary>
        /// Rates are stored as raw decimals; the class does not fix whether 13 percent is held as
        /// 13 or as 0.13, so callers must agree on one form.
        /// </summary>
        private decimal? _taxrate;
        private string _pricingcode;
        private string _tranid;
        private string _vendorid;
        private string _lengthunitcode;
        private string _inputuserid;
        /// <summary>
        /// Audit dates are nullable and never stamped here; InputDate and UpdateDate stay null
        /// unless the code that saves the item sets them.
        /// </summary>
        private DateTime? _inputdate;
        private string _updateuserid;
        private DateTime? _updatedate;
        private string _remark;
        /// <summary>
        /// Stored as text rather than bool, so besides the documented Y and N it can hold null or
        /// any other string; nothing here narrows it.
        /// </summary>
        private string _isvalid;
        /// <summary>
        /// WeightUnitCode is the only text field with an initial value: every new item reads "G"
        /// until a caller overwrites it, and assigning null clears it.
        /// </summary>
        private string _weightunitcode = "G";
        /// <summary>
        /// Length, GrossWeight, Width, Height, Volume and AssRate start at 0M rather than null, so
        /// a new item shows zeros for these six even though their types allow null.
        /// </summary>
        private decimal? _length = 0M;
        private decimal? _grossweight = 0M;
        private decimal? _width = 0M;
        private decimal? _height = 0M;
        private string _pagemod;
        /// <summary>
        /// Volume is not computed from the dimensions: with Length 10, Width 20 and Height 5 it
        /// still reads 0 unless a caller stores 1000 itself.
        /// </summary>
        private decimal? _volume = 0M;
        private string _color;
        private string _unitcode;
        private string _assunitcode;
        /// <summary>
        /// AssRate starts at 0 while ProductUnitRate starts null, so code dividing by either has to
        /// rule out zero for the first and null for the second.
        /// </summary>
        private decimal? _assrate = 0M;
        private string _productunitcode;
        private decimal? _productunitrate;
        /// <summary>
        /// Listing text fields from here to PackageContents are plain strings; this class applies
        /// no length limit, markup handling or required-value check.
        /// </summary>
        private string _listingtitle;
        private string _description;
        private string _features;
        private string _specification;
        private string _conditionwarranty;
        private string _packagecontents;
        /// <summary>
        /// The images are twelve separate slots rather than a list; code that walks them must name
        /// ImageUrl1 through ImageUrl12 one by one, and slots 9 to 12 are declared further down.
        /// </summary>
        private string _imageurl1;
        private string _imageurl2;
        private string _imageurl3;
        private string _imageurl4;
        private string _imageurl5;
        private string _imageurl6;
        private string _imageurl7;
        private string _imageurl8;
        /// <summary>
        /// One nullable fee per destination, each an independent field; nothing here converts
        /// between them or fills one from another.
        /// </summary>
        private decimal? _shippingfee_us;
        private decimal? _shippingfee_gbp;
        private decimal? _shippingfee_aud;
        private decimal? _shippingfee_cad;
        /// <summary>
        /// Non-nullable, so an item whose Status was never set reports 0 rather than an unknown
        /// state.
        /// </summary>
        private int _status;
        private string _customstitlecn;
        private string _customstitleen;
        /// <summary>
        /// DeclaredValue, and DeclaredWeight further down, are stored as given; neither is derived
        /// from the purchase prices or from GrossWeight.
        /// </summary>
        private decimal? _declaredvalue;
        private string _qualityrisk;
        private string _infringement;
        private string _area;
        private string _specialdimension;
        private string _costlastupdateuserid;
        /// <summary>
        /// Kept apart from UpdateDate; setting one leaves the other unchanged, and nothing here
        /// keeps the two in step.
        /// </summary>
        private DateTime? _costlastupdate;
        private string _defaultshipping;
        /// <summary>
        /// Like IsValid, this Y/N flag is a string, and AmazonProhibited below is a string too;
        /// neither is limited to Y and N by this class.
        /// </summary>
        private string _ebayprohibited;
        /// <summary>
        /// DefectiveRate has no range check, so a value below 0 or above 1 is kept exactly as set.
        /// </summary>
        private decimal? _defectiverate;
        private string _brand;
        private string _model;
        private string _asin;
        private string _upc;
        private string _ean;
        private string _amazonprohibited;
        /// <summary>
        /// PurchasePriceRMB and PurchasePriceUSD sit beside BuyPrice and BuyPriceUSD; none is
        /// derived from another, so updating one currency leaves the rest untouched.
        /// </summary>
        private decimal? _purchasepricermb;
        private decimal? _purchasepriceusd;
        /// <summary>
        /// Plain bool, so an item whose flag was never set and a real non-combo item both read
        /// false.
        /// </summary>
        private bool _iscombo;
        /// <summary>
        /// Package dimensions start null, unlike Length, Width and Height, which start at 0; a new
        /// item therefore reports zero product size but unknown package size.
        /// </summary>
        private decimal? _packagelength;
        private decimal? _packageheight;
        private decimal? _packagewidth;
        /// <summary>
        /// Three variation slots, each a value paired with the attribute-name field that follows
        /// it: Style1 with Style1AttrName, Style2 with Style2AttrName, Style3 with Style3AttrName.
        /// </summary>
        private string _style1;
        private string _style1attrname;
        private string _style2;
        private string _style2attrname;
        private string _style3;
        private string _style3attrname;
        /// <summary>
        /// Parent link stored as text; the class does not resolve it or check that any item with
        /// that RecordID exists.
        /// </summary>
        private string _parentrecordid;
        private string _imageurl9;
        private string _imageurl10;
        private string _imageurl11;
        private string _imageurl12;
        private string _storeid;
        /// <summary>
        /// Nullable, so null (no sort given) and 0 are different values to any code that orders
        /// variations by it.
        /// </summary>
        private int? _variationsort;
        private string _ebaycategoryid;
        private string _amazoncategoryid;
        private string _amazonitemtype;
        /// <summary>
        /// Five keyword slots and, below, five bullet-point slots are fixed fields; a sixth value
        /// has nowhere to go without adding another field.
        /// </summary>
        private string _amazonkeyword1;
        private string _amazonkeyword2;
        private string _amazonkeyword3;
        private string _amazonkeyword4;
        private string _amazonkeyword5;
        private string _amazonbulletpoint1;
        private string _amazonbulletpoint2;
        private string _amazonbulletpoint3;
        private string _amazonbulletpoint4;
        private string _amazonbulletpoint5;
        /// <summary>
        /// Bare user identifier, like InputUserID and UpdateUserID; there is no lookup to a user
        /// record here.
        /// </summary>
        private string _purchaseuserid;
        private string _vendorsku;
        private string _warehousesku;
        private string _ingredients;
        /// <summary>
        /// Two independent timestamps; nothing here compares them or updates either one when an
        /// ImageUrl property changes.
        /// </summary>
        private DateTime? _imageupdatetime;
        private DateTime? _imageserverupdatetime;
        /// <summary>
        /// packaging_cost and OtherCost are stored separately; no total cost is computed in this
        /// class.
        /// </summary>
        private decimal? _packaging_cost;
        private string _vendorpdtlink;
        private string _material;
        private decimal? _declaredweight;
        private string _hscode;
        /// <summary>
        /// Nullable day count with no range check, so null, 0 and negative values are all accepted
        /// as set.
        /// </summary>
        private int? _purchaseperioddays;
        /// <summary>
        /// Stored as given; nothing here computes it from the dimensions or from Volume.
        /// </summary>
        private decimal? _voldivisionweight;
        /// <summary>
        /// The whole team is one string in the format noted on OpreationUsers; it is not split into
        /// separate names here.
        /// </summary>
        private string _opreationusers;
        private decimal? _othercost;
        /// <summary>
        /// Nullable per-box count, so a division by PackingQty has to rule out both null and 0
        /// first.
        /// </summary>
        private int? _packingqty;
        /// <summary>
        /// TaxRebateRate is held beside TaxRate; neither is derived from the other.
        /// </summary>
        private decimal? _taxrebaterate;
        private decimal? _suggestedsellingpriceusd;
        private string _costremark;
        /// <summary>
        /// Box size is one text value in the LxWxH form described on BoxGauge; it is not parsed
        /// into numbers here.
        /// </summary>
        private string _boxgauge;
        private decimal? _boxweight;
        private decimal? _boxvolume;
        private string _packagingrequirements;
        private string _exbatteryinfo;
        private string _batterytype;
        /// <summary>
        /// Battery count is a nullable int and capacity, voltage and watt-hours are nullable
        /// decimals; BatteryWattHour is stored as given, not calculated from capacity and voltage.
        /// </summary>
        private int? _batterynumber;
        private decimal? _batterycapacity;
        private decimal? _batteryvoltage;
        private decimal? _batterywatthour;
        /// <summary>
        /// Charging time, lifetime, charging instructions and BatteryQualify are free text, so any
        /// units or formats inside them are up to the caller.
        /// </summary>
        private string _batterychargingtime;
        private string _batterylifetime;
        private string _batterycharginginstruct;
        private string _batteryqualify;
        private string _qcmethod;
        private string _qcprecautions;
        /// <summary>
        /// Certification answers are free text, including yes-or-no questions such as
        /// CertifyCategory and CategoryAuditInvolved, so their allowed values are not enforced
        /// here.
        /// </summary>
        private string _certifycategory;
        private string _categoryauditinvolved;
        private string _certifications;
        private string _categoryauditcertify;
        private string _qscertify;
        private string _factorycertify;
        private string _othercertify;
        private string _productuse;
        /// <summary>
        /// Last explicit backing field; the three auto-properties after Label keep their values in
        /// compiler-generated storage instead.
        /// </summary>
        private string _label;
        /// <summary>
        /// Returns and sets _id with no check, so any int, including a negative one, is accepted.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Passes RecordID straight through to its field; callers that need it unique or non-empty
        /// must enforce that themselves.
        /// </summary>
        public string RecordID
        {
            get { return _recordid; }
            set { _recordid = value; }
        }
        /// <summary>
        /// 产品编码
        /// </summary> 
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        /// <summary>
        /// 产品名称
        /// </summary> 
        public string CName
        {
            get { return _cname; }
            set { _cname = value; }
        }
        /// <summary>
        /// 英文名称
        /// </summary> 
        public string EName
        {
            get { return _ename; }
            set { _ename = value; }
        }
        /// <summary>
        /// 部门
        /// </summary> 
        public string DeptCode
        {
            get { return _deptcode; }
            set { _deptcode = value; }
        }
        /// <summary>
        /// 分类
        /// </summary> 
        public string ProductKindCode
        {
            get { return _productkindcode; }
            set { _productkindcode = value; }
        }
        /// <summary>
        /// ABC级别
        /// </summary> 
        public string ABCCode
        {
            get { return _abccode; }
            set { _abccode = value; }
        }
        /// <summary>
        /// 产品图号
        /// </summary> 
        public string DrawNo
        {
            get { return _drawno; }
            set { _drawno = value; }
        }
        /// <summary>
        /// 产品类别
        /// </summary> 
        public string ProductTypeCode
        {
            get { return _producttypecode; }
            set { _producttypecode = value; }
        }
        /// <summary>
        /// 型号
        /// </summary> 
        public string Specs
        {
            get { return _specs; }
            set { _specs = value; }
        }
        /// <summary>
        /// 网重
        /// </summary> 
        public decimal? NetWeight
        {
            get { return _netweight; }
            set { _netweight = value; }
        }
        /// <summary>
        /// 客户品名
        /// </summary> 
        public string CustomerProdCode
        {
            get { return _customerprodcode; }
            set { _customerprodcode = value; }
        }
        /// <summary>
        /// 目前只有配货 客户
        /// </summary> 
        public string CustomerID
        {
            get { return _customerid; }
            set { _customerid = value; }
        }
        /// <summary>
        /// 产品条码
        /// </summary> 
        public string BarCode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        /// <summary>
        /// 市场价
        /// </summary> 
        public decimal? StandardPrice
        {
            get { return _standardprice; }
            set { _standardprice = value; }
        }
        /// <summary>
        /// 采购价
        /// </summary> 
        public decimal? BuyPrice
        {
            get { return _buyprice; }
            set { _buyprice = value; }
        }
        /// <summary>
        /// 采购价(美元)
        /// </summary> 
        public decimal? BuyPriceUSD
        {
            get { return _buypriceusd; }
            set { _buypriceusd = value; }
        }
        /// <summary>
        /// 最近采购销售价格
        /// </summary> 
        public decimal? SellPrice
        {
            get { return _sellprice; }
            set { _sellprice = value; }
        }
        /// <summary>
        /// 出口增值税率
        /// </summary> 
        public decimal? TaxRate
        {
            get { return _taxrate; }
            set { _taxrate = value; }
        }
        /// <summary>
        /// 核算方式
        /// </summary> 
        public string PricingCode
        {
            get { return _pricingcode; }
            set { _pricingcode = value; }
        }
        /// <summary>
        /// 交易关系
        /// </summary> 
        public string TranID
        {
            get { return _tranid; }
            set { _tranid = value; }
        }
        /// <summary>
        /// 目前只有配货 采购供应商
        /// </summary> 
        public string VendorID
        {
            get { return _vendorid; }
            set { _vendorid = value; }
        }
        /// <summary>
        /// 长度单位
        /// </summary> 
        public string LengthUnitCode
        {
            get { return _lengthunitcode; }
            set { _lengthunitcode = value; }
        }
        /// <summary>
        /// 录入人
        /// </summary> 
        public string InputUserID
        {
            get { return _inputuserid; }
            set { _inputuserid = value; }
        }
        /// <summary>
        /// 录入日期
        /// </summary> 
        public DateTime? InputDate
        {
            get { return _inputdate; }
            set { _inputdate = value; }
        }
        /// <summary>
        /// 更新人
        /// </summary> 
        public string UpdateUserID
        {
            get { return _updateuserid; }
            set { _updateuserid = value; }
        }
        /// <summary>
        /// 更新日期
        /// </summary> 
        public DateTime? UpdateDate
        {
            get { return _updatedate; }
            set { _updatedate = value; }
        }
        /// <summary>
        /// 备注
        /// </summary> 
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 是否启用（Y启用，N未启用）
        /// </summary> 
        public string IsValid
        {
            // Returns the stored text unchanged; values such as "y", " Y" or null are not
            // normalised to "Y".
            get { return _isvalid; }
            set { _isvalid = value; }
        }
        /// <summary>
        /// 重量单位
        /// </summary> 
        public string WeightUnitCode
        {
            // On a new item this returns "G" from the field initializer, not from any lookup of
            // unit codes.
            get { return _weightunitcode; }
            set { _weightunitcode = value; }
        }
        /// <summary>
        /// 长（cm）
        /// </summary> 
        public decimal? Length
        {
            // Returns 0 on a new item because of the field initializer, yet a caller can still
            // store null here.
            get { return _length; }
            set { _length = value; }
        }
        /// <summary>
        /// 毛重（kg）
        /// </summary> 
        public decimal? GrossWeight
        {
            get { return _grossweight; }
            set { _grossweight = value; }
        }
        /// <summary>
        /// 宽（cm）
        /// </summary> 
        public decimal? Width
        {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// 高（cm）
        /// </summary> 
        public decimal? Height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// 拆分或组合
        /// </summary> 
        public string PageMod
        {
            get { return _pagemod; }
            set { _pagemod = value; }
        }
        /// <summary>
        /// 体积
        /// </summary> 
        public decimal? Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary> 
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// 单位
        /// </summary> 
        public string UnitCode
        {
            get { return _unitcode; }
            set { _unitcode = value; }
        }
        /// <summary>
        /// 辅助单位
        /// </summary> 
        public string AssUnitCode
        {
            get { return _assunitcode; }
            set { _assunitcode = value; }
        }
        /// <summary>
        /// 辅助系数
        /// </summary> 
        public decimal? AssRate
        {
            get { return _assrate; }
            set { _assrate = value; }
        }
        /// <summary>
        /// 交货单位
        /// </summary> 
        public string ProductUnitCode
        {
            get { return _productunitcode; }
            set { _productunitcode = value; }
        }
        /// <summary>
        /// 交货单位系数
        /// </summary> 
        public decimal? ProductUnitRate
        {
            get { return _productunitrate; }
            set { _productunitrate = value; }
        }
        /// <summary>
        /// 发布标题*
        /// </summary> 
        public string ListingTitle
        {
            get { return _listingtitle; }
            set { _listingtitle = value; }
        }
        /// <summary>
        /// 描述*
        /// </summary> 
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// 功能特点*
        /// </summary> 
        public string Features
        {
            get { return _features; }
            set { _features = value; }
        }
        /// <summary>
        /// 规格
        /// </summary> 
        public string Specification
        {
            get { return _specification; }
            set { _specification = value; }
        }
        /// <summary>
        /// 条件与保证
        /// </summary> 
        public string ConditionWarranty
        {
            get { return _conditionwarranty; }
            set { _conditionwarranty = value; }
        }
        /// <summary>
        /// 打包物*
        /// </summary> 
        public string PackageContents
        {
            get { return _packagecontents; }
            set { _packagecontents = value; }
        }
        /// <summary>
        /// 主图片路径
        /// </summary> 
        public string ImageUrl1
        {
            get { return _imageurl1; }
            set { _imageurl1 = value; }
        }
        /// <summary>
        /// ImageUrl2 to ImageUrl8 have no summary and behave like ImageUrl1: plain text slots, with
        /// no check that a value is a well-formed URL or that earlier slots are filled.
        /// </summary>
        public string ImageUrl2
        {
            get { return _imageurl2; }
            set { _imageurl2 = value; }
        }
        public string ImageUrl3
        {
            get { return _imageurl3; }
            set { _imageurl3 = value; }
        }
        public string ImageUrl4
        {
            get { return _imageurl4; }
            set { _imageurl4 = value; }
        }
        public string ImageUrl5
        {
            get { return _imageurl5; }
            set { _imageurl5 = value; }
        }
        public string ImageUrl6
        {
            get { return _imageurl6; }
            set { _imageurl6 = value; }
        }
        public string ImageUrl7
        {
            get { return _imageurl7; }
            set { _imageurl7 = value; }
        }
        public string ImageUrl8
        {
            get { return _imageurl8; }
            set { _imageurl8 = value; }
        }
        /// <summary>
        /// 运费（美国）
        /// </summary> 
        public decimal? ShippingFee_US
        {
            get { return _shippingfee_us; }
            set { _shippingfee_us = value; }
        }
        /// <summary>
        /// 运费（英国）
        /// </summary> 
        public decimal? ShippingFee_GBP
        {
            get { return _shippingfee_gbp; }
            set { _shippingfee_gbp = value; }
        }
        /// <summary>
        /// 运费（澳洲）
        /// </summary> 
        public decimal? ShippingFee_AUD
        {
            get { return _shippingfee_aud; }
            set { _shippingfee_aud = value; }
        }
        /// <summary>
        /// 运费（加拿大）
        /// </summary> 
        public decimal? ShippingFee_CAD
        {
            get { return _shippingfee_cad; }
            set { _shippingfee_cad = value; }
        }
        /// <summary>
        /// 状态
        /// </summary> 
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 报关品名中文
        /// </summary> 
        public string CustomsTitleCN
        {
            get { return _customstitlecn; }
            set { _customstitlecn = value; }
        }
        /// <summary>
        /// 报关品名英文
        /// </summary> 
        public string CustomsTitleEN
        {
            get { return _customstitleen; }
            set { _customstitleen = value; }
        }
        /// <summary>
        /// 申报价值(美元)
        /// </summary> 
        public decimal? DeclaredValue
        {
            get { return _declaredvalue; }
            set { _declaredvalue = value; }
        }
        /// <summary>
        /// 品质风险
        /// </summary> 
        public string QualityRisk
        {
            get { return _qualityrisk; }
            set { _qualityrisk = value; }
        }
        /// <summary>
        /// 侵权风险
        /// </summary> 
        public string Infringement
        {
            get { return _infringement; }
            set { _infringement = value; }
        }
        /// <summary>
        /// 所属地区
        /// </summary> 
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 特殊外型产品尺寸
        /// </summary> 
        public string SpecialDimension
        {
            get { return _specialdimension; }
            set { _specialdimension = value; }
        }
        /// <summary>
        /// User identifier for cost changes, set independently of UpdateUserID.
        /// </summary>
        public string CostLastUpdateUserID
        {
            get { return _costlastupdateuserid; }
            set { _costlastupdateuserid = value; }
        }
        /// <summary>
        /// Nullable timestamp paired with CostLastUpdateUserID; the two are set separately, so one
        /// can be filled while the other stays null.
        /// </summary>
        public DateTime? CostLastUpdate
        {
            get { return _costlastupdate; }
            set { _costlastupdate = value; }
        }
        /// <summary>
        /// Free text with no summary; the class does not check it against any list of shipping
        /// modes.
        /// </summary>
        public string DefaultShipping
        {
            get { return _defaultshipping; }
            set { _defaultshipping = value; }
        }
        /// <summary>
        /// 是否ebay禁售,Y已禁售,N未禁售
        /// </summary> 
        public string eBayProhibited
        {
            get { return _ebayprohibited; }
            set { _ebayprohibited = value; }
        }
        /// <summary>
        /// 不良率
        /// </summary> 
        public decimal? DefectiveRate
        {
            get { return _defectiverate; }
            set { _defectiverate = value; }
        }
        /// <summary>
        /// 品牌
        /// </summary> 
        public string Brand
        {
            get { return _brand; }
            set { _brand = value; }
        }
        /// <summary>
        /// 型号
        /// </summary> 
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }
        /// <summary>
        /// ASIN编码
        /// </summary> 
        public string Asin
        {
            get { return _asin; }
            set { _asin = value; }
        }
        /// <summary>
        /// UPC编码
        /// </summary> 
        public string UPC
        {
            get { return _upc; }
            set { _upc = value; }
        }
        /// <summary>
        /// EAN编码
        /// </summary> 
        public string EAN
        {
            get { return _ean; }
            set { _ean = value; }
        }
        /// <summary>
        /// 亚马逊禁售品
        /// </summary> 
        public string AmazonProhibited
        {
            get { return _amazonprohibited; }
            set { _amazonprohibited = value; }
        }
        /// <summary>
        /// 采购价(人民币)
        /// </summary> 
        public decimal? PurchasePriceRMB
        {
            get { return _purchasepricermb; }
            set { _purchasepricermb = value; }
        }
        /// <summary>
        /// 采购价(美元)
        /// </summary> 
        public decimal? PurchasePriceUSD
        {
            get { return _purchasepriceusd; }
            set { _purchasepriceusd = value; }
        }
        /// <summary>
        /// 是否套装
        /// </summary> 
        public bool IsCombo
        {
            get { return _iscombo; }
            set { _iscombo = value; }
        }
        /// <summary>
        /// 包装长
        /// </summary> 
        public decimal? PackageLength
        {
            get { return _packagelength; }
            set { _packagelength = value; }
        }
        /// <summary>
        /// 包装高
        /// </summary> 
        public decimal? PackageHeight
        {
            get { return _packageheight; }
            set { _packageheight = value; }
        }
        /// <summary>
        /// 包装宽
        /// </summary> 
        public decimal? PackageWidth
        {
            get { return _packagewidth; }
            set { _packagewidth = value; }
        }
        /// <summary>
        /// COLOUR
        /// </summary> 
        public string Style1
        {
            get { return _style1; }
            set { _style1 = value; }
        }
        /// <summary>
        /// COLOUR属性名称
        /// </summary> 
        public string Style1AttrName
        {
            get { return _style1attrname; }
            set { _style1attrname = value; }
        }
        /// <summary>
        /// STYLE
        /// </summary> 
        public string Style2
        {
            get { return _style2; }
            set { _style2 = value; }
        }
        /// <summary>
        /// STYLE属性名称
        /// </summary> 
        public string Style2AttrName
        {
            get { return _style2attrname; }
            set { _style2attrname = value; }
        }
        /// <summary>
        /// SIZE
        /// </summary> 
        public string Style3
        {
            get { return _style3; }
            set { _style3 = value; }
        }
        /// <summary>
        /// SIZE属性名称
        /// </summary> 
        public string Style3AttrName
        {
            get { return _style3attrname; }
            set { _style3attrname = value; }
        }
        /// <summary>
        /// 父产品记录ID
        /// </summary> 
        public string ParentRecordID
        {
            // No check ties this to another item's RecordID, so an item can even name itself as
            // its parent without error.
            get { return _parentrecordid; }
            set { _parentrecordid = value; }
        }
        /// <summary>
        /// ImageUrl9 to ImageUrl12 continue the numbered image series, although they are declared
        /// after the variation fields rather than next to ImageUrl8.
        /// </summary>
        public string ImageUrl9
        {
            get { return _imageurl9; }
            set { _imageurl9 = value; }
        }
        public string ImageUrl10
        {
            get { return _imageurl10; }
            set { _imageurl10 = value; }
        }
        public string ImageUrl11
        {
            get { return _imageurl11; }
            set { _imageurl11 = value; }
        }
        public string ImageUrl12
        {
            get { return _imageurl12; }
            set { _imageurl12 = value; }
        }
        /// <summary>
        /// 默认发货仓库
        /// </summary> 
        public string StoreID
        {
            get { return _storeid; }
            set { _storeid = value; }
        }
        /// <summary>
        /// 如果各属性的SKU代码互相一样发货，则可按照属性分配
        /// </summary> 
        public int? VariationSort
        {
            get { return _variationsort; }
            set { _variationsort = value; }
        }
        /// <summary>
        /// eBay分类ID
        /// </summary> 
        public string EbayCategoryID
        {
            get { return _ebaycategoryid; }
            set { _ebaycategoryid = value; }
        }
        /// <summary>
        /// 亚马逊分类ID
        /// </summary> 
        public string AmazonCategoryID
        {
            get { return _amazoncategoryid; }
            set { _amazoncategoryid = value; }
        }
        /// <summary>
        /// Amazon条款ItemType
        /// </summary> 
        public string AmazonItemType
        {
            get { return _amazonitemtype; }
            set { _amazonitemtype = value; }
        }
        /// <summary>
        /// 亚马逊关键字1
        /// </summary> 
        public string AmazonKeyword1
        {
            get { return _amazonkeyword1; }
            set { _amazonkeyword1 = value; }
        }
        /// <summary>
        /// 亚马逊关键字2
        /// </summary> 
        public string AmazonKeyword2
        {
            get { return _amazonkeyword2; }
            set { _amazonkeyword2 = value; }
        }
        /// <summary>
        /// 亚马逊关键字3
        /// </summary> 
        public string AmazonKeyword3
        {
            get { return _amazonkeyword3; }
            set { _amazonkeyword3 = value; }
        }
        /// <summary>
        /// 亚马逊关键字4
        /// </summary> 
        public string AmazonKeyword4
        {
            get { return _amazonkeyword4; }
            set { _amazonkeyword4 = value; }
        }
        /// <summary>
        /// 亚马逊关键字5
        /// </summary> 
        public string AmazonKeyword5
        {
            get { return _amazonkeyword5; }
            set { _amazonkeyword5 = value; }
        }
        /// <summary>
        /// 亚马逊描述要点1
        /// </summary> 
        public string AmazonBulletPoint1
        {
            get { return _amazonbulletpoint1; }
            set { _amazonbulletpoint1 = value; }
        }
        /// <summary>
        /// 亚马逊描述要点2
        /// </summary> 
        public string AmazonBulletPoint2
        {
            get { return _amazonbulletpoint2; }
            set { _amazonbulletpoint2 = value; }
        }
        /// <summary>
        /// 亚马逊描述要点3
        /// </summary> 
        public string AmazonBulletPoint3
        {
            get { return _amazonbulletpoint3; }
            set { _amazonbulletpoint3 = value; }
        }
        /// <summary>
        /// 亚马逊描述要点4
        /// </summary> 
        public string AmazonBulletPoint4
        {
            get { return _amazonbulletpoint4; }
            set { _amazonbulletpoint4 = value; }
        }
        /// <summary>
        /// 亚马逊描述要点5
        /// </summary> 
        public string AmazonBulletPoint5
        {
            get { return _amazonbulletpoint5; }
            set { _amazonbulletpoint5 = value; }
        }
        /// <summary>
        /// Bare user identifier with no summary, handled like InputUserID and UpdateUserID.
        /// </summary>
        public string PurchaseUserID
        {
            get { return _purchaseuserid; }
            set { _purchaseuserid = value; }
        }
        /// <summary>
        /// 供应商SKU码
        /// </summary> 
        public string VendorSKU
        {
            get { return _vendorsku; }
            set { _vendorsku = value; }
        }
        /// <summary>
        /// 仓库SKU码
        /// </summary> 
        public string WarehouseSKU
        {
            get { return _warehousesku; }
            set { _warehousesku = value; }
        }
        /// <summary>
        /// 配方表层额可以找编码
        /// </summary> 
        public string Ingredients
        {
            get { return _ingredients; }
            set { _ingredients = value; }
        }
        /// <summary>
        /// 图像更新时间
        /// </summary> 
        public DateTime? ImageUPdateTime
        {
            get { return _imageupdatetime; }
            set { _imageupdatetime = value; }
        }
        /// <summary>
        /// 图像服务器更新时间
        /// </summary> 
        public DateTime? ImageServerUPdateTime
        {
            get { return _imageserverupdatetime; }
            set { _imageserverupdatetime = value; }
        }
        /// <summary>
        /// 包材成本
        /// </summary> 
        public decimal? packaging_cost
        {
            get { return _packaging_cost; }
            set { _packaging_cost = value; }
        }
        /// <summary>
        /// 供应链接
        /// </summary> 
        public string VendorPdtLink
        {
            get { return _vendorpdtlink; }
            set { _vendorpdtlink = value; }
        }
        /// <summary>
        /// 材质
        /// </summary> 
        public string Material
        {
            get { return _material; }
            set { _material = value; }
        }
        /// <summary>
        /// 申报重量
        /// </summary> 
        public decimal? DeclaredWeight
        {
            get { return _declaredweight; }
            set { _declaredweight = value; }
        }
        /// <summary>
        /// 海关编码
        /// </summary> 
        public string HSCODE
        {
            get { return _hscode; }
            set { _hscode = value; }
        }
        /// <summary>
        /// 采购周期天数
        /// </summary> 
        public int? PurchasePeriodDays
        {
            get { return _purchaseperioddays; }
            set { _purchaseperioddays = value; }
        }
        /// <summary>
        /// 体积重折算值
        /// </summary> 
        public decimal? VolDivisionWeight
        {
            get { return _voldivisionweight; }
            set { _voldivisionweight = value; }
        }
        /// <summary>
        /// 运营团队(昵称)，格式：虚位+空位
        /// </summary> 
        public string OpreationUsers
        {
            get { return _opreationusers; }
            set { _opreationusers = value; }
        }
        /// <summary>
        /// 其他费用
        /// </summary> 
        public decimal? OtherCost
        {
            get { return _othercost; }
            set { _othercost = value; }
        }
        /// <summary>
        /// 每箱装箱量
        /// </summary> 
        public int? PackingQty
        {
            get { return _packingqty; }
            set { _packingqty = value; }
        }
        /// <summary>
        /// 退税点
        /// </summary> 
        public decimal? TaxRebateRate
        {
            get { return _taxrebaterate; }
            set { _taxrebaterate = value; }
        }
        /// <summary>
        /// 建议销售价格
        /// </summary> 
        public decimal? SuggestedSellingPriceUSD
        {
            get { return _suggestedsellingpriceusd; }
            set { _suggestedsellingpriceusd = value; }
        }
        /// <summary>
        /// 核价说明
        /// </summary> 
        public string CostRemark
        {
            get { return _costremark; }
            set { _costremark = value; }
        }
        /// <summary>
        /// 箱规，长*宽*高, LxWxH
        /// </summary> 
        public string BoxGauge
        {
            // Returns the text exactly as set, for example "30x20x10"; reading the three numbers
            // requires parsing by the caller.
            get { return _boxgauge; }
            set { _boxgauge = value; }
        }
        /// <summary>
        /// 箱毛重
        /// </summary> 
        public decimal? BoxWeight
        {
            get { return _boxweight; }
            set { _boxweight = value; }
        }
        /// <summary>
        /// 体积
        /// </summary> 
        public decimal? BoxVolume
        {
            // BoxVolume is stored as given and is not computed from BoxGauge; with a gauge of
            // "30x20x10" it still reads null until set.
            get { return _boxvolume; }
            set { _boxvolume = value; }
        }
        /// <summary>
        /// 产品包装要求
        /// </summary> 
        public string PackagingRequireMents
        {
            get { return _packagingrequirements; }
            set { _packagingrequirements = value; }
        }
        /// <summary>
        /// 电池与带电信息
        /// </summary> 
        public string ExBatteryInfo
        {
            get { return _exbatteryinfo; }
            set { _exbatteryinfo = value; }
        }
        /// <summary>
        /// 电池类型
        /// </summary> 
        public string BatteryType
        {
            get { return _batterytype; }
            set { _batterytype = value; }
        }
        /// <summary>
        /// 粒数
        /// </summary> 
        public int? BatteryNumber
        {
            get { return _batterynumber; }
            set { _batterynumber = value; }
        }
        /// <summary>
        /// 电池容量
        /// </summary> 
        public decimal? BatteryCapacity
        {
            get { return _batterycapacity; }
            set { _batterycapacity = value; }
        }
        /// <summary>
        /// 电压
        /// </summary> 
        public decimal? BatteryVoltage
        {
            get { return _batteryvoltage; }
            set { _batteryvoltage = value; }
        }
        /// <summary>
        /// 瓦数
        /// </summary> 
        public decimal? BatteryWattHour
        {
            get { return _batterywatthour; }
            set { _batterywatthour = value; }
        }
        /// <summary>
        /// 电池充电时间
        /// </summary> 
        public string BatteryChargingTime
        {
            get { return _batterychargingtime; }
            set { _batterychargingtime = value; }
        }
        /// <summary>
        /// 电池寿命
        /// </summary> 
        public string BatteryLifeTime
        {
            get { return _batterylifetime; }
            set { _batterylifetime = value; }
        }
        /// <summary>
        /// 电池充电说明
        /// </summary> 
        public string BatteryChargingInstruct
        {
            get { return _batterycharginginstruct; }
            set { _batterycharginginstruct = value; }
        }
        /// <summary>
        /// 电池合格率
        /// </summary> 
        public string BatteryQualify
        {
            get { return _batteryqualify; }
            set { _batteryqualify = value; }
        }
        /// <summary>
        /// 产品质检方法
        /// </summary> 
        public string QCMethod
        {
            get { return _qcmethod; }
            set { _qcmethod = value; }
        }
        /// <summary>
        /// 产品检测注意事项
        /// </summary> 
        public string QCPrecautions
        {
            get { return _qcprecautions; }
            set { _qcprecautions = value; }
        }
        /// <summary>
        /// 是否需要认证
        /// </summary> 
        public string CertifyCategory
        {
            get { return _certifycategory; }
            set { _certifycategory = value; }
        }
        /// <summary>
        /// 是否涉及认证审核产品分类
        /// </summary> 
        public string CategoryAuditInvolved
        {
            get { return _categoryauditinvolved; }
            set { _categoryauditinvolved = value; }
        }
        /// <summary>
        /// 许可认证
        /// </summary> 
        public string Certifications
        {
            get { return _certifications; }
            set { _certifications = value; }
        }
        /// <summary>
        /// 产品类认证
        /// </summary> 
        public string CategoryAuditCertify
        {
            get { return _categoryauditcertify; }
            set { _categoryauditcertify = value; }
        }
        /// <summary>
        /// QS认证
        /// </summary> 
        public string QSCertify
        {
            get { return _qscertify; }
            set { _qscertify = value; }
        }
        /// <summary>
        /// 工厂认证
        /// </summary> 
        public string FactoryCertify
        {
            get { return _factorycertify; }
            set { _factorycertify = value; }
        }
        /// <summary>
        /// 其他认证
        /// </summary> 
        public string OtherCertify
        {
            get { return _othercertify; }
            set { _othercertify = value; }
        }
        /// <summary>
        /// 产品用途
        /// </summary> 
        public string ProductUse
        {
            get { return _productuse; }
            set { _productuse = value; }
        }
        /// <summary>
        /// 标贴
        /// </summary> 
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// VendorName, CurrencyCode and StoreQty are auto-properties outside the backing-field
        /// list; all three start null.
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// A separate string; none of the price fields above is tied to it by this class.
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Held as text, not a number, so summing stock needs parsing plus a rule for null or
        /// non-numeric values.
        /// </summary>
        public string StoreQty { get; set; }
        #endregion Model

    }
}
