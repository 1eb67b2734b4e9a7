/*
 * Plain data shapes for product base data: import and export option items, print types, a wide
 * product record used for batch input and output, a lowest sale price row per channel and site,
 * image URL and generated title results, field-change, cost-change and purchase log rows, and a
 * product type node. The product type node nests a list of its own type to form a tree. None of
 * the types has methods, so values move in and out only through properties. BizProductItemInsert
 * and BizProductItem_LowestSalePrice keep most values in private backing fields, and the
 * initializers on those fields decide what a newly constructed object reports before anything is
 * set. The other types use auto-properties: unset strings and nullable values read as null, unset
 * ints read as 0, and unset non-nullable DateTime values read as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.BaseData.Response
{
    /// <summary>
    /// 导入更新条件返回项
    /// </summary>
    public class ImportUpdateCheckItem
    {
        /// <summary>
        /// Group ID
        /// </summary>
        public string GroupID { set; get; }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string Text { set; get; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { set; get; }
    }

    /// <summary>
    /// 导出检查项结果
    /// </summary>
    public class ExportCheckItem
    {
        /// <summary>
        /// 显示文本
        /// </summary>
        public string Text { set; get; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { set; get; }
    }

    /// <summary>
    /// 打印类型
    /// </summary>
    public class PrintType
    {
        /// <summary>
        /// 打印类型主键
        /// </summary>
        public string RecordID { set; get; }

        /// <summary>
        /// 打印类型名称
        /// </summary>
        public string LableName { set; get; }

        /// <summary>
        /// 是否默认 true: 是 false: 否
        /// </summary>
        public bool isDefault { set; get; }
    }

    /// <summary>
    /// 批量输入输出模型
    /// </summary>
    public class BizProductItemInsert
    {
        /// <summary>
        /// Reference and nullable fields in this block start as null, so a property that was never
        /// set reads back as null, not as an empty string or zero. The few fields further down with
        /// other initial values ("G" and several zeros) are exceptions that callers see on every
        /// new instance.
        /// </summary>
        private string _recordid = null;
        /// <summary>
        /// ProductCode is stored exactly as given. The wrapping property does no trimming,
        /// upper-casing or null check, so lookups that match on it depend on callers supplying a
        /// normalized value.
        /// </summary>
        private string _productcode = null;
        private string _cname = null;
        private string _ename = null;
        private string _deptcode = null;
        /// <summary>
        /// ProductKindCode and ProductTypeCode below are two separate strings. Setting one never
        /// fills in the other, and this class does not check either of them against CodeProductType
        /// entries.
        /// </summary>
        private string _productkindcode = null;
        private string _abccode = null;
        private string _drawno = null;
        private string _producttypecode = null;
        private string _specs = null;
        /// <summary>
        /// Net weight starts null, while gross weight further down starts at 0. On a new object
        /// NetWeight is null but GrossWeight is 0m, so code looking for a missing weight has to
        /// test each of the two differently.
        /// </summary>
        private decimal? _netweight = null;
        private string _customerprodcode = null;
        private string _customerid = null;
        private string _barcode = null;
        /// <summary>
        /// Each price and rate is its own nullable decimal. Nothing in this class converts between
        /// currencies, so setting BuyPrice leaves BuyPriceUSD unchanged, and the two can disagree
        /// unless the caller keeps them in step.
        /// </summary>
        private decimal? _standardprice = null;
        private decimal? _buyprice = null;
        private decimal? _buypriceusd = null;
        private decimal? _sellprice = null;
        private decimal? _taxrate = null;
        private string _pricingcode = null;
        private string _tranid = null;
        private string _vendorid = null;
        private string _lengthunitcode = null;
        private string _inputuserid = null;
        /// <summary>
        /// Unlike the lowest sale price row below, this creation date is not stamped at
        /// construction. It stays null until a caller assigns InputDate.
        /// </summary>
        private DateTime? _inputdate = null;
        private string _updateuserid = null;
        private DateTime? _updatedate = null;
        private string _remark = null;
        /// <summary>
        /// IsValid is a string here and starts null, whereas the lowest sale price row starts its
        /// IsValid at "1". A new product record therefore carries no validity flag until one is
        /// assigned.
        /// </summary>
        private string _isvalid = null;
        /// <summary>
        /// WeightUnitCode is the only string in this block with a non-null default. A new object
        /// reports "G" even if the weight fields are never filled, and assigning null clears it.
        /// </summary>
        private string _weightunitcode = "G";
        /// <summary>
        /// Length, gross weight, width and height start at 0 rather than null. On a new object
        /// Length returns 0m with HasValue true, and it reads as empty only after an explicit
        /// assignment of null.
        /// </summary>
        private decimal? _length = 0;
        private decimal? _grossweight = 0;
        private decimal? _width = 0;
        private decimal? _height = 0;
        private string _pagemod = null;
        /// <summary>
        /// Volume also starts at 0 and is a field of its own. It is not computed from Length, Width
        /// and Height, so after setting those to 10, 20 and 30, Volume still reads 0 unless it is
        /// set too.
        /// </summary>
        private decimal? _volume = 0;
        private string _color = null;
        private string _unitcode = null;
        private string _assunitcode = null;
        /// <summary>
        /// AssRate starts at 0, while ProductUnitRate two lines below starts null. On a new object
        /// the two rates read differently (0m versus null), which matters to any code that treats
        /// null and zero in different ways.
        /// </summary>
        private decimal? _assrate = 0;
        private string _productunitcode = null;
        private decimal? _productunitrate = null;
        /// <summary>
        /// The listing text fields (title, description, features, specification, warranty, package
        /// contents) are independent strings. None of them is derived from another, and no length
        /// limit is enforced here.
        /// </summary>
        private string _listingtitle = null;
        private string _description = null;
        private string _features = null;
        private string _specification = null;
        private string _conditionwarranty = null;
        private string _packagecontents = null;
        /// <summary>
        /// Images are held in twelve separate string slots (1 to 8 here, 9 to 12 further down)
        /// rather than a collection. Code that walks every image has to name each property, and
        /// adding a slot means adding both a field and a property.
        /// </summary>
        private string _imageurl1 = null;
        private string _imageurl2 = null;
        private string _imageurl3 = null;
        private string _imageurl4 = null;
        private string _imageurl5 = null;
        private string _imageurl6 = null;
        private string _imageurl7 = null;
        private string _imageurl8 = null;
        /// <summary>
        /// The four regional shipping fees are independent nullable decimals. A null in one region
        /// says nothing about the others, and no currency conversion links them.
        /// </summary>
        private decimal? _shippingfee_us = null;
        private decimal? _shippingfee_gbp = null;
        private decimal? _shippingfee_aud = null;
        private decimal? _shippingfee_cad = null;
        /// <summary>
        /// Status is a nullable int here, while the product list query request carries Status as a
        /// string. Values moving between the two have to be converted, and a null here means no
        /// status was given.
        /// </summary>
        private int? _status = null;
        private string _customstitlecn = null;
        private string _customstitleen = null;
        private decimal? _declaredvalue = null;
        private string _qualityrisk = null;
        private string _infringement = null;
        private string _area = null;
        private string _specialdimension = null;
        /// <summary>
        /// Cost change tracking has its own user and date fields, separate from UpdateUserID and
        /// UpdateDate. Writing one pair leaves the other pair as it was.
        /// </summary>
        private string _costlastupdateuserid = null;
        private DateTime? _costlastupdate = null;
        private string _defaultshipping = null;
        private string _ebayprohibited = null;
        private decimal? _defectiverate = null;
        private string _brand = null;
        private string _model = null;
        private string _asin = null;
        private string _upc = null;
        private string _ean = null;
        private string _amazonprohibited = null;
        /// <summary>
        /// The latest purchase prices are kept apart from BuyPrice and BuyPriceUSD. Setting either
        /// pair never changes the other.
        /// </summary>
        private decimal? _purchasepricermb = null;
        private decimal? _purchasepriceusd = null;
        private decimal? _packagelength = null;
        /// <summary>
        /// Style values and their attribute names sit in three parallel pairs. No code here ties a
        /// value to its name, so a caller that sets Style2 without Style2AttrName leaves that pair
        /// half filled.
        /// </summary>
        private string _style1 = null;
        private string _style1attrname = null;
        private string _style2 = null;
        private string _style2attrname = null;
        private string _style3 = null;
        private string _style3attrname = null;
        /// <summary>
        /// The parent is held only as a record ID string, with no object reference. Finding the
        /// parent product means looking it up by this ID.
        /// </summary>
        private string _parentrecordid = null;
        private string _imageurl9 = null;
        private string _imageurl10 = null;
        private string _imageurl11 = null;
        private string _imageurl12 = null;
        private string _storeid = null;
        /// <summary>
        /// VariationSort is nullable, so "no order given" (null) stays distinct from an explicit
        /// order of 0.
        /// </summary>
        private int? _VariationSort = null;
        private string _ebaycategoryid = null;
        private string _amazoncategoryid = null;
        private string _amazonitemtype = null;
        /// <summary>
        /// The five keyword slots and the five bullet point slots below are fixed, separate
        /// strings. A sixth value has nowhere to go without adding a new field and property.
        /// </summary>
        private string _amazonkeyword1 = null;
        private string _amazonkeyword2 = null;
        private string _amazonkeyword3 = null;
        private string _amazonkeyword4 = null;
        private string _amazonkeyword5 = null;
        private string _amazonbulletpoint1 = null;
        private string _amazonbulletpoint2 = null;
        private string _amazonbulletpoint3 = null;
        private string _amazonbulletpoint4 = null;
        private string _amazonbulletpoint5 = null;
        private string _vendorsku = null;
        private string _ingredients = null;
        /// <summary>
        /// The two image update timestamps are separate nullable dates. Neither is set
        /// automatically when an ImageUrl property changes.
        /// </summary>
        private DateTime? _imageupdatetime = null;
        private DateTime? _imageserverupdatetime = null;
        private string _keywords = null;
        private string _warehouseSKU = null;
        /// <summary>
        /// The packaging cost, tax rebate rate and suggested selling price are independent nullable
        /// decimals. None is calculated from BuyPrice or from each other in this class.
        /// </summary>
        private decimal? _packagingCost = null;
        private string _vendorPdtLink = null;
        private decimal? _taxRebateRate = null;
        private decimal? _suggestedSellingPriceUSD = null;
        private string _costRemark = null;
        /// <summary>
        /// This string field and the decimal field on the next line differ only in the case of
        /// their first letter.
        /// </summary>
        private string _boxWeight = null;
        /// <summary>
        /// The BoxWeight property reads and writes this nullable decimal, the one with the capital
        /// B. Any change to how box weight is stored should keep that mapping intact.
        /// </summary>
        private decimal? _BoxWeight = null;
        /// <summary>
        /// There is no initializer here, but a reference field defaults to null anyway.
        /// PurchaseUserID behaves the same as the fields above that are explicitly set to null.
        /// </summary>
        private string _PurchaseUserID;
        private decimal? _packageheight = null;
        private decimal? _packagewidth = null;
        /// <summary>
        /// IsCombo is a non-nullable bool and defaults to false. A new object cannot express
        /// "unknown", which differs from the query request, where IsCombo is a string.
        /// </summary>
        private bool _iscombo;
        /// <summary>
        /// Material and PurchasePeriodDays have no initializers and start as null, like the
        /// explicitly nulled fields. An unset purchase period reads as null, not as 0 days.
        /// </summary>
        private string _Material;
        private int? _PurchasePeriodDays;

        /// <summary>
        /// 认证品类
        /// </summary>
        public string CertifyCategory { set; get; }

        /// <summary>
        /// 参与品类审核人
        /// </summary>
        public string CategoryAuditInvolved { set; get; }

        /// <summary>
        /// 认证
        /// </summary>
        public string Certifications { set; get; }

        /// <summary>
        /// 品类审查认证
        /// </summary>
        public string CategoryAuditCertify { set; get; }

        /// <summary>
        /// QS认证要求
        /// </summary>
        public string QSCertify { set; get; }

        /// <summary>
        /// 厂验证
        /// </summary>
        public string FactoryCertify { set; get; }

        /// <summary>
        /// 其它要求
        /// </summary>
        public string OtherCertify { set; get; }

        /// <summary>
        /// 验货方法
        /// </summary>
        public string QCMethod { set; get; }

        /// <summary>
        /// 注意事项
        /// </summary>
        public string QCPrecautions { set; get; }

        /// <summary>
        /// 电池类型
        /// </summary>
        public string BatteryType { set; get; }

        /// <summary>
        /// 电池数量
        /// </summary>
        public int BatteryNumber { set; get; }

        /// <summary>
        /// 电池容量
        /// </summary>
        public decimal? BatteryCapacity { set; get; }

        /// <summary>
        /// 电池电压
        /// </summary>
        public decimal? BatteryVoltage { set; get; }

        /// <summary>
        /// 电池瓦时
        /// </summary>
        public decimal? BatteryWattHour { set; get; }

        /// <summary>
        /// 电池充电时间
        /// </summary>
        public string BatteryChargingTime { set; get; }

        /// <summary>
        /// 电池续航时间
        /// </summary>
        public string BatteryLifeTime { set; get; }

        /// <summary>
        /// 电池充电说明
        /// </summary>
        public string BatteryChargingInstruct { set; get; }

        /// <summary>
        /// 获取电池提单要求
        /// </summary>
        public string BatteryQualify { set; get; }

        /// <summary>
        /// 电池体积，长宽高
        /// </summary>
        public string BoxGauge { set; get; }

        /// <summary>
        /// 电池体积，长X宽X高
        /// </summary>
        public decimal? BoxVolume { set; get; }

        /// <summary>
        /// 电池重量
        /// </summary>
        public decimal? BoxWeight { get => _BoxWeight; set => _BoxWeight = value; }

        /// <summary>
        /// 包装要求
        /// </summary>
        public string PackagingRequireMents { set; get; }

        /// <summary>
        /// 增补电池信息填写内容
        /// </summary>
        public string ExBatteryInfo { set; get; }

        /// <summary>
        /// 成本备注
        /// </summary>
        public string CostRemark { get => _costRemark; set => _costRemark = value; }

        /// <summary>
        /// 建议售价
        /// </summary>
        public decimal? SuggestedSellingPriceUSD { get => _suggestedSellingPriceUSD; set => _suggestedSellingPriceUSD = value; }

        /// <summary>
        /// 退税率
        /// </summary>
        public decimal? TaxRebateRate { get => _taxRebateRate; set => _taxRebateRate = value; }

        /// <summary>
        /// 配料表
        /// </summary>
        public string Ingredients { get => _ingredients; set => _ingredients = value; }

        /// <summary>
        /// 采购email地址
        /// </summary>
        public string PurchaseUserID { get => _PurchaseUserID; set => _PurchaseUserID = value; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? VariationSort { get => _VariationSort; set => _VariationSort = value; }

        /// <summary>
        /// 包装长度
        /// </summary>
        public decimal? PackageLength { get => _packagelength; set => _packagelength = value; }

        /// <summary>
        /// 包装高度
        /// </summary>
        public decimal? PackageHeight { get => _packageheight; set => _packageheight = value; }

        /// <summary>
        /// 包装宽度
        /// </summary>
        public decimal? PackageWidth { get => _packagewidth; set => _packagewidth = value; }

        /// <summary>
        /// 是否组合商品
        /// </summary>
        public bool IsCombo { get => _iscombo; set => _iscombo = value; }

        /// <summary>
        /// RecordID
        /// </summary>
        public string RecordID { get => _recordid; set => _recordid = value; }

        /// <summary>
        /// ProductCode passes straight through to its backing field with no validation. An empty
        /// string and null are both kept exactly as given.
        /// </summary>
        public string ProductCode { get => _productcode; set => _productcode = value; }

        /// <summary>
        /// 中文品名
        /// </summary>
        public string CName { get => _cname; set => _cname = value; }

        /// <summary>
        /// 英文品名
        /// </summary>
        public string EName { get => _ename; set => _ename = value; }

        /// <summary>
        /// 部门
        /// </summary>
        public string DeptCode { get => _deptcode; set => _deptcode = value; }

        /// <summary>
        /// 商品大类
        /// </summary>
        public string ProductKindCode { get => _productkindcode; set => _productkindcode = value; }

        /// <summary>
        /// ABC级别
        /// </summary>
        public string ABCCode { get => _abccode; set => _abccode = value; }

        /// <summary>
        /// 图号
        /// </summary>
        public string DrawNo { get => _drawno; set => _drawno = value; }

        /// <summary>
        /// 商品种类
        /// </summary>
        public string ProductTypeCode { get => _producttypecode; set => _producttypecode = value; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specs { get => _specs; set => _specs = value; }

        /// <summary>
        /// 净重
        /// </summary>
        public decimal? NetWeight { get => _netweight; set => _netweight = value; }

        /// <summary>
        /// 客户料号
        /// </summary>
        public string CustomerProdCode { get => _customerprodcode; set => _customerprodcode = value; }

        /// <summary>
        /// 客户代号
        /// </summary>
        public string CustomerID { get => _customerid; set => _customerid = value; }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode { get => _barcode; set => _barcode = value; }

        /// <summary>
        /// 标准售价
        /// </summary>
        public decimal? StandardPrice { get => _standardprice; set => _standardprice = value; }

        /// <summary>
        /// 采购价(RMB)
        /// </summary>
        public decimal? BuyPrice { get => _buyprice; set => _buyprice = value; }

        /// <summary>
        /// 采购价(USD)
        /// </summary>
        public decimal? BuyPriceUSD { get => _buypriceusd; set => _buypriceusd = value; }

        /// <summary>
        /// 参考售价
        /// </summary>
        public decimal? SellPrice { get => _sellprice; set => _sellprice = value; }

        /// <summary>
        /// 税率
        /// </summary>
        public decimal? TaxRate { get => _taxrate; set => _taxrate = value; }

        /// <summary>
        /// 计价方式
        /// </summary>
        public string PricingCode { get => _pricingcode; set => _pricingcode = value; }

        /// <summary>
        /// 贸易条款
        /// </summary>
        public string TranID { get => _tranid; set => _tranid = value; }

        /// <summary>
        /// 供应商代号
        /// </summary>
        public string VendorID { get => _vendorid; set => _vendorid = value; }

        /// <summary>
        /// 长度单位
        /// </summary>
        public string LengthUnitCode { get => _lengthunitcode; set => _lengthunitcode = value; }

        /// <summary>
        /// 建档人代号
        /// </summary>
        public string InputUserID { get => _inputuserid; set => _inputuserid = value; }

        /// <summary>
        /// 建档日期
        /// </summary>
        public DateTime? InputDate { get => _inputdate; set => _inputdate = value; }

        /// <summary>
        /// 修改人代号
        /// </summary>
        public string UpdateUserID { get => _updateuserid; set => _updateuserid = value; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? UpdateDate { get => _updatedate; set => _updatedate = value; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get => _remark; set => _remark = value; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValid { get => _isvalid; set => _isvalid = value; }

        /// <summary>
        /// 重量单位
        /// </summary>
        public string WeightUnitCode { get => _weightunitcode; set => _weightunitcode = value; }

        /// <summary>
        /// 长度
        /// </summary>
        public decimal? Length { get => _length; set => _length = value; }

        /// <summary>
        /// 单买毛重
        /// </summary>
        public decimal? GrossWeight { get => _grossweight; set => _grossweight = value; }

        /// <summary>
        /// 单买宽
        /// </summary>
        public decimal? Width { get => _width; set => _width = value; }

        /// <summary>
        /// 单买高
        /// </summary>
        public decimal? Height { get => _height; set => _height = value; }

        /// <summary>
        /// 组合包装
        /// </summary>
        public string PageMod { get => _pagemod; set => _pagemod = value; }

        /// <summary>
        /// 体积
        /// </summary>
        public decimal? Volume { get => _volume; set => _volume = value; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get => _color; set => _color = value; }

        /// <summary>
        /// 单买单位
        /// </summary>
        public string UnitCode { get => _unitcode; set => _unitcode = value; }

        /// <summary>
        /// 包装单位
        /// </summary>
        public string AssUnitCode { get => _assunitcode; set => _assunitcode = value; }

        /// <summary>
        /// 包装率
        /// </summary>
        public decimal? AssRate { get => _assrate; set => _assrate = value; }

        /// <summary>
        /// 基本单位
        /// </summary>
        public string ProductUnitCode { get => _productunitcode; set => _productunitcode = value; }

        /// <summary>
        /// 基本单位换算
        /// </summary>
        public decimal? ProductUnitRate { get => _productunitrate; set => _productunitrate = value; }

        /// <summary>
        /// 商品标题
        /// </summary>
        public string ListingTitle { get => _listingtitle; set => _listingtitle = value; }

        /// <summary>
        /// 产品描述
        /// </summary>
        public string Description { get => _description; set => _description = value; }

        /// <summary>
        /// 特性
        /// </summary>
        public string Features { get => _features; set => _features = value; }

        /// <summary>
        /// 详细规格
        /// </summary>
        public string Specification { get => _specification; set => _specification = value; }

        /// <summary>
        /// 售后服务描述
        /// </summary>
        public string ConditionWarranty { get => _conditionwarranty; set => _conditionwarranty = value; }

        /// <summary>
        /// 包装清单
        /// </summary>
        public string PackageContents { get => _packagecontents; set => _packagecontents = value; }

        /// <summary>
        /// 图片1
        /// </summary>
        public string ImageUrl1 { get => _imageurl1; set => _imageurl1 = value; }

        /// <summary>
        /// 图片2
        /// </summary>
        public string ImageUrl2 { get => _imageurl2; set => _imageurl2 = value; }

        /// <summary>
        /// 图片3
        /// </summary>
        public string ImageUrl3 { get => _imageurl3; set => _imageurl3 = value; }

        /// <summary>
        /// 图片4
        /// </summary>
        public string ImageUrl4 { get => _imageurl4; set => _imageurl4 = value; }

        /// <summary>
        /// 图片5
        /// </summary>
        public string ImageUrl5 { get => _imageurl5; set => _imageurl5 = value; }

        /// <summary>
        /// 图片6
        /// </summary>
        public string ImageUrl6 { get => _imageurl6; set => _imageurl6 = value; }

        /// <summary>
        /// 图片7
        /// </summary>
        public string ImageUrl7 { get => _imageurl7; set => _imageurl7 = value; }

        /// <summary>
        /// 图片8
        /// </summary>
        public string ImageUrl8 { get => _imageurl8; set => _imageurl8 = value; }

        /// <summary>
        /// 美国运费
        /// </summary>
        public decimal? ShippingFee_US { get => _shippingfee_us; set => _shippingfee_us = value; }

        /// <summary>
        /// 英国运费
        /// </summary>
        public decimal? ShippingFee_GBP { get => _shippingfee_gbp; set => _shippingfee_gbp = value; }

        /// <summary>
        /// 澳洲运费
        /// </summary>
        public decimal? ShippingFee_AUD { get => _shippingfee_aud; set => _shippingfee_aud = value; }

        /// <summary>
        /// 加拿大运费
        /// </summary>
        public decimal? ShippingFee_CAD { get => _shippingfee_cad; set => _shippingfee_cad = value; }

        /// <summary>
        /// 商品状态
        /// </summary>
        public int? Status { get => _status; set => _status = value; }

        /// <summary>
        /// 报关中文品名
        /// </summary>
        public string CustomsTitleCN { get => _customstitlecn; set => _customstitlecn = value; }

        /// <summary>
        /// 报关英文品名
        /// </summary>
        public string CustomsTitleEN { get => _customstitleen; set => _customstitleen = value; }

        /// <summary>
        /// 申报价值
        /// </summary>
        public decimal? DeclaredValue { get => _declaredvalue; set => _declaredvalue = value; }

        /// <summary>
        /// 质量风险
        /// </summary>
        public string QualityRisk { get => _qualityrisk; set => _qualityrisk = value; }

        /// <summary>
        /// 侵权风险
        /// </summary>
        public string Infringement { get => _infringement; set => _infringement = value; }

        /// <summary>
        /// 原产地
        /// </summary>
        public string Area { get => _area; set => _area = value; }

        /// <summary>
        /// 特殊尺寸
        /// </summary>
        public string SpecialDimension { get => _specialdimension; set => _specialdimension = value; }

        /// <summary>
        /// 成本最后修改人代号
        /// </summary>
        public string CostLastUpdateUserID { get => _costlastupdateuserid; set => _costlastupdateuserid = value; }

        /// <summary>
        /// 成本最后修改日期
        /// </summary>
        public DateTime? CostLastUpdate { get => _costlastupdate; set => _costlastupdate = value; }

        /// <summary>
        /// 默认物流方式
        /// </summary>
        public string DefaultShipping { get => _defaultshipping; set => _defaultshipping = value; }

        /// <summary>
        /// 是否是eBay禁售商品
        /// </summary>
        public string eBayProhibited { get => _ebayprohibited; set => _ebayprohibited = value; }

        /// <summary>
        /// 抛货率
        /// </summary>
        public decimal? DefectiveRate { get => _defectiverate; set => _defectiverate = value; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get => _brand; set => _brand = value; }

        /// <summary>
        /// 型号
        /// </summary>
        public string Model { get => _model; set => _model = value; }

        /// <summary>
        /// Asin
        /// </summary>
        public string Asin { get => _asin; set => _asin = value; }

        /// <summary>
        /// UPC
        /// </summary>
        public string UPC { get => _upc; set => _upc = value; }

        /// <summary>
        /// EAN
        /// </summary>
        public string EAN { get => _ean; set => _ean = value; }

        /// <summary>
        /// 是否是Amazon禁售商品
        /// </summary>
        public string AmazonProhibited { get => _amazonprohibited; set => _amazonprohibited = value; }

        /// <summary>
        /// 最后采购价(人民币)
        /// </summary>
        public decimal? PurchasePriceRMB { get => _purchasepricermb; set => _purchasepricermb = value; }

        /// <summary>
        /// 最后采购价(美元)
        /// </summary>
        public decimal? PurchasePriceUSD { get => _purchasepriceusd; set => _purchasepriceusd = value; }

        /// <summary>
        /// Style1 only stores the string it is given. Its meaning comes from the paired
        /// Style1AttrName, and nothing here enforces that the two are set together.
        /// </summary>
        public string Style1 { get => _style1; set => _style1 = value; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Style1AttrName { get => _style1attrname; set => _style1attrname = value; }

        /// <summary>
        /// 大小
        /// </summary>
        public string Style2 { get => _style2; set => _style2 = value; }

        /// <summary>
        /// Style2AttrName is a plain pass-through, null until set. It pairs with Style2 only by
        /// naming.
        /// </summary>
        public string Style2AttrName { get => _style2attrname; set => _style2attrname = value; }

        /// <summary>
        /// Style3 and Style3AttrName form the third value/name pair. They are independent strings,
        /// like the first two pairs.
        /// </summary>
        public string Style3 { get => _style3; set => _style3 = value; }

        /// <summary>
        /// Style3AttrName is a pass-through with no default, so a product with only two style pairs
        /// leaves it null.
        /// </summary>
        public string Style3AttrName { get => _style3attrname; set => _style3attrname = value; }

        /// <summary>
        /// 父商品记录ID
        /// </summary>
        public string ParentRecordID { get => _parentrecordid; set => _parentrecordid = value; }

        /// <summary>
        /// ImageUrl9 to ImageUrl12 continue the numbered image slots 1 to 8 above, with the same
        /// pass-through storage and a null default.
        /// </summary>
        public string ImageUrl9 { get => _imageurl9; set => _imageurl9 = value; }

        /// <summary>
        /// Stored as given. Nothing shifts images between slots when one of them is cleared.
        /// </summary>
        public string ImageUrl10 { get => _imageurl10; set => _imageurl10 = value; }

        /// <summary>
        /// Same pass-through as the other image slots, null by default.
        /// </summary>
        public string ImageUrl11 { get => _imageurl11; set => _imageurl11 = value; }

        /// <summary>
        /// ImageUrl12 is the highest image slot in this class.
        /// </summary>
        public string ImageUrl12 { get => _imageurl12; set => _imageurl12 = value; }

        /// <summary>
        /// StoreID is stored as a plain string with no default and no check against any store list.
        /// </summary>
        public string StoreID { get => _storeid; set => _storeid = value; }

        /// <summary>
        /// eBay分类
        /// </summary>
        public string EbayCategoryID { get => _ebaycategoryid; set => _ebaycategoryid = value; }

        /// <summary>
        /// AmazonCategoryID and EbayCategoryID above are separate strings. Setting one platform's
        /// category does not fill in the other.
        /// </summary>
        public string AmazonCategoryID { get => _amazoncategoryid; set => _amazoncategoryid = value; }

        /// <summary>
        /// AmazonItemType is a pass-through string, null until set.
        /// </summary>
        public string AmazonItemType { get => _amazonitemtype; set => _amazonitemtype = value; }

        /// <summary>
        /// AmazonKeyword1 is the first of five fixed keyword slots, each stored independently.
        /// </summary>
        public string AmazonKeyword1 { get => _amazonkeyword1; set => _amazonkeyword1 = value; }

        /// <summary>
        /// Clearing this slot does not move later keywords up, so gaps between slots are kept.
        /// </summary>
        public string AmazonKeyword2 { get => _amazonkeyword2; set => _amazonkeyword2 = value; }

        /// <summary>
        /// Same independent storage as the other keyword slots.
        /// </summary>
        public string AmazonKeyword3 { get => _amazonkeyword3; set => _amazonkeyword3 = value; }

        /// <summary>
        /// AmazonKeyword4 is a pass-through with a null default.
        /// </summary>
        public string AmazonKeyword4 { get => _amazonkeyword4; set => _amazonkeyword4 = value; }

        /// <summary>
        /// AmazonKeyword5 is the last keyword slot available in this class.
        /// </summary>
        public string AmazonKeyword5 { get => _amazonkeyword5; set => _amazonkeyword5 = value; }

        /// <summary>
        /// AmazonBulletPoint1 is the first of five bullet slots and is independent of the keyword
        /// slots above.
        /// </summary>
        public string AmazonBulletPoint1 { get => _amazonbulletpoint1; set => _amazonbulletpoint1 = value; }

        /// <summary>
        /// Stored as given. No ordering or de-duplication happens across the bullet slots.
        /// </summary>
        public string AmazonBulletPoint2 { get => _amazonbulletpoint2; set => _amazonbulletpoint2 = value; }

        /// <summary>
        /// Same pass-through as the other bullet slots, null by default.
        /// </summary>
        public string AmazonBulletPoint3 { get => _amazonbulletpoint3; set => _amazonbulletpoint3 = value; }

        /// <summary>
        /// AmazonBulletPoint4 is a pass-through string.
        /// </summary>
        public string AmazonBulletPoint4 { get => _amazonbulletpoint4; set => _amazonbulletpoint4 = value; }

        /// <summary>
        /// AmazonBulletPoint5 is the last bullet slot available in this class.
        /// </summary>
        public string AmazonBulletPoint5 { get => _amazonbulletpoint5; set => _amazonbulletpoint5 = value; }

        /// <summary>
        /// VendorSKU is kept separate from WarehouseSKU and ProductCode. Setting one leaves the
        /// others unchanged.
        /// </summary>
        public string VendorSKU { get => _vendorsku; set => _vendorsku = value; }

        /// <summary>
        /// The capital "UP" is part of the public member name. Any caller that refers to this
        /// property has to use this exact spelling, and renaming it breaks them.
        /// </summary>
        public DateTime? ImageUPdateTime { get => _imageupdatetime; set => _imageupdatetime = value; }

        /// <summary>
        /// This timestamp is independent of ImageUPdateTime. The two can hold different moments,
        /// and neither one updates the other.
        /// </summary>
        public DateTime? ImageServerUPdateTime { get => _imageserverupdatetime; set => _imageserverupdatetime = value; }

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keywords { get => _keywords; set => _keywords = value; }

        /// <summary>
        /// 内部SKU
        /// </summary>
        public string WarehouseSKU { get => _warehouseSKU; set => _warehouseSKU = value; }

        /// <summary>
        /// 包材成本
        /// </summary>
        public decimal? PackagingCost { get => _packagingCost; set => _packagingCost = value; }

        /// <summary>
        /// 供应商链接
        /// </summary>
        public string VendorPdtLink { get => _vendorPdtLink; set => _vendorPdtLink = value; }

        /// <summary>
        /// 材质
        /// </summary>
        public string Material { get => _Material; set => _Material = value; }

        /// <summary>
        /// 采购周期
        /// </summary>
        public int? PurchasePeriodDays { get => _PurchasePeriodDays; set => _PurchasePeriodDays = value; }
        /// <summary>
        /// 抛重
        /// </summary>
        public decimal? VolDivisionWeight { get; set; }
        /// <summary>
        /// 报关重量
        /// </summary>
        public decimal? DeclaredWeight { get; set; }
        /// <summary>
        /// 运营人员
        /// </summary>
        public string OpreationUsers { get; set; }
        /// <summary>
        /// HSCODE
        /// </summary>
        public string HSCODE { get; set; }
        /// <summary>
        /// 其它费用
        /// </summary>
        public decimal? OtherCost { get; set; }
        /// <summary>
        /// 内箱装箱数，装箱数量
        /// </summary>
        public int? PackingQty { get; set; }
        /// <summary>
        /// 用途描述
        /// </summary>
        public string ProductUse { get; set; }
        /// <summary>
        /// 标签/标记
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// 最小起订数量
        /// </summary>
        public int? minOrderQty { get; set; }
        /// <summary>
        /// 1688求购备注
        /// </summary>
        public string Message1688 { get; set; }
        /// <summary>
        /// 英文材质
        /// </summary>
        public string EnglishMaterial { get; set; }
        /// <summary>
        /// 英文用途
        /// </summary>
        public string EnglishProductUse { get; set; }
    }

    /// <summary>
    /// 商品最低销售价格模板
    /// </summary>
    public class BizProductItem_LowestSalePrice
    {
        /// <summary>
        /// ID is a non-nullable int, so a new row reports 0 until assigned. It is separate from the
        /// string RecordID below.
        /// </summary>
        private int _id;
        private string _recordid = null;
        private string _productcode = null;
        private string _precordid = null;
        private string _channel = null;
        private string _site = null;
        private decimal? _saleprice = null;
        private string _currency = null;
        /// <summary>
        /// DateTime.Now is evaluated when each instance is constructed. A new row carries its local
        /// creation time in InputDate unless a caller overwrites it, and an explicit assignment of
        /// null clears it.
        /// </summary>
        private DateTime? _inputdate = DateTime.Now;
        private string _inputuserid = null;
        private DateTime? _updatedate = null;
        private string _updateuserid = null;
        /// <summary>
        /// A new lowest sale price row starts with IsValid set to "1", not null. Callers that want
        /// a row marked otherwise must assign a different string.
        /// </summary>
        private string _isvalid = "1";

        /// <summary>
        /// ID passes straight through to its int field, and 0 is what any row that was never
        /// assigned an ID reports.
        /// </summary>
        public int ID { get => _id; set => _id = value; }

        /// <summary>
        /// RecordID is a string key kept apart from the numeric ID, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public string RecordID { get => _recordid; set => _recordid = value; }

        public string ProductCode { get => _productcode; set => _productcode = value; }

        /// <summary>
        /// PRecordID is stored as given, null by default, with no link to RecordID inside this
        /// class.
        /// </summary>
        public string PRecordID { get => _precordid; set => _precordid = value; }

        /// <summary>
        /// Channel and Site are free strings. Together with ProductCode they describe where the
        /// price applies, but no uniqueness across that combination is enforced here.
        /// </summary>
        public string Channel { get => _channel; set => _channel = value; }

        public string Site { get => _site; set => _site = value; }

        /// <summary>
        /// SalePrice is nullable and starts null, so a row can exist with no price. Its currency
        /// lives in the separate Currency string, and no conversion happens in this class.
        /// </summary>
        public decimal? SalePrice { get => _saleprice; set => _saleprice = value; }

        /// <summary>
        /// Currency is a plain string that is not checked against SalePrice. A price of 12.5 with a
        /// null Currency is accepted as is.
        /// </summary>
        public string Currency { get => _currency; set => _currency = value; }

        /// <summary>
        /// InputDate returns the construction-time value set on the field unless a caller assigns a
        /// new one.
        /// </summary>
        public DateTime? InputDate { get => _inputdate; set => _inputdate = value; }

        public string InputUserID { get => _inputuserid; set => _inputuserid = value; }

        /// <summary>
        /// UpdateDate starts null and is never stamped automatically. Callers must set it, along
        /// with UpdateUserID, when they change a row.
        /// </summary>
        public DateTime? UpdateDate { get => _updatedate; set => _updatedate = value; }

        public string UpdateUserID { get => _updateuserid; set => _updateuserid = value; }

        /// <summary>
        /// IsValid returns "1" on a new row because of the field initializer, and a string of any
        /// value can be assigned.
        /// </summary>
        public string IsValid { get => _isvalid; set => _isvalid = value; }
    }

    /// <summary>
    /// 图片Url地址
    /// </summary>
    public class ProductImageUrlResult
    {
        /// <summary>
        /// 图片Url地址
        /// </summary>
        public string Url { set; get; }

        /// <summary>
        /// 是否图片 True: 是 False: 否
        /// </summary>
        public bool IsImage { set; get; }
    }

    /// <summary>
    /// 生成翻译标题结果
    /// </summary>
    public class CreateTitleResponse
    {
        /// <summary>
        /// 商品主键
        /// </summary>
        public string RecordID { set; get; }

        /// <summary>
        /// 标题结果
        /// </summary>
        public string Title { set; get; }
    }

    /// <summary>
    /// 商品变更日志实体
    /// </summary>
    public class BizProductItemModifyLog
    {
        /// <summary>
        /// 商品RecordID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 字段名
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// 字段名显示文本
        /// </summary>
        public string FieldShow { get; set; }
        /// <summary>
        /// 修改前值
        /// </summary>
        public string BeginValue { get; set; }
        /// <summary>
        /// 修改前值显示文本
        /// </summary>
        public string BeginValueShow { get; set; }
        /// <summary>
        /// 修改后值
        /// </summary>
        public string EndValue { get; set; }
        /// <summary>
        /// 修改后值显示文本
        /// </summary>
        public string EndValueShow { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperateUserID { get; set; }
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string OperateUserName { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperateDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// 商品成本修改日志实体
    /// </summary>
    public class BizProductItemCostModifyLog
    {
        /// <summary>
        /// 商品RecordID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 修改前成本
        /// </summary>
        public decimal? BeginCost { get; set; }
        /// <summary>
        /// 修改后成本
        /// </summary>
        public decimal? EndCost { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string ModifyUserID { get; set; }
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime ModifyDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// IS编号
        /// </summary>
        public string ISNumber { get; set; }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal? TaxRebateRate { get; set; }
        /// <summary>
        /// 增值税
        /// </summary>
        public decimal? VATRate { get; set; }
        /// <summary>
        /// 价格（非 0 则表示如此修改）
        /// </summary>
        public decimal? Price { get; set; }
    }

    /// <summary>
    /// 商品采购记录
    /// </summary>
    public class BizProductItemPurchaseLog
    {
        /// <summary>
        /// 商品RecordID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 供应商代码
        /// </summary>
        public string VendorID { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string VendorName { get; set; }
        /// <summary>
        /// PO编号
        /// </summary>
        public string PONumber { get; set; }
        /// <summary>
        /// 采购数量
        /// </summary>
        public int OrderAmount { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 操作人名称
        /// </summary>
        public string InputUserName { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }

    /// <summary>
    /// 商品种类代码
    /// </summary>
    public class CodeProductType
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { set; get; }

        /// <summary>
        /// 品类中文名
        /// </summary>
        public string CName { set; get; }

        /// <summary>
        /// 品类英文名
        /// </summary>
        public string EName { set; get; }

        /// <summary>
        /// 上层编码
        /// </summary>
        public string UpperCode { set; get; }

        /// <summary>
        /// 建档人代号
        /// </summary>
        public string InputUserID { set; get; }

        /// <summary>
        /// 建档日期
        /// </summary>
        public DateTime? InputDate { set; get; }

        /// <summary>
        /// 更新者
        /// </summary>
        public string UpdateUserID { set; get; }

        /// <summary>
        /// 更新日期
        /// </summary>
        public DateTime? UpdateDate { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string IsValid { set; get; }

        /// <summary>
        /// 排序
        /// </summary>
        public short? OrderID { set; get; }

        /// <summary>
        /// 子分类
        /// </summary>
        public List<CodeProductType> children { set; get; }

        /// <summary>
        /// 上层编码名称
        /// </summary>
        public string UpperCName { get; set; }

        /// <summary>
        /// OriCode is a plain string with no default. Nothing in this class links it to Code or
        /// UpperCode.
        /// </summary>
        public string OriCode { get; set; }
    }
}
