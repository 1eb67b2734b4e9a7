/*
 * Maps one row of T_Amazon_Publish_subject, a listing subject with text content, dimensions and
 * weights, pricing, safety and hazmat details, battery facts, category nodes, store, user, site,
 * template and timing fields. Psku, ProductType and Variant place the record in a parent-child
 * set, and NodeID, NodeIdList and RecommendedBrowseNode hold category data as text. Almost every
 * property is nullable or a string, so a row can be saved with only the columns known at that
 * point and filled in later. Dimensions, weights and MSRPWithTax are text and need parsing before
 * any arithmetic, while MSRP alone is decimal. Yes-or-no style fields mix short, int and bool, so
 * each check must follow that field's own type.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊_刊登商品表（主题）:T_Amazon_Publish_subject
    /// </summary>
    [SugarTable("T_Amazon_Publish_subject")]
    public class TAmazonPublishSubject
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 产品标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        [SugarColumn(ColumnName = "Brand")]
        public string Brand { get; set; }
        /// <summary>
        /// 设计者
        /// </summary>
        [SugarColumn(ColumnName = "Designer")]
        public string Designer { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// 特征描述
        /// </summary>
        [SugarColumn(ColumnName = "Bulletpoint")]
        public string Bulletpoint { get; set; }
        /// <summary>
        /// 物品长
        /// </summary>
        [SugarColumn(ColumnName = "ItemLength")]
        public string ItemLength { get; set; }
        /// <summary>
        /// 物品宽
        /// </summary>
        [SugarColumn(ColumnName = "ItemWidth")]
        public string ItemWidth { get; set; }
        /// <summary>
        /// 物品高
        /// </summary>
        [SugarColumn(ColumnName = "ItemHeight")]
        public string ItemHeight { get; set; }
        /// <summary>
        /// 物品重
        /// </summary>
        [SugarColumn(ColumnName = "ItemWeight")]
        public string ItemWeight { get; set; }
        /// <summary>
        /// 物品容量
        /// </summary>
        [SugarColumn(ColumnName = "ItemVolume")]
        public string ItemVolume { get; set; }
        /// <summary>
        /// 包装长
        /// </summary>
        [SugarColumn(ColumnName = "PackageLength")]
        public string PackageLength { get; set; }
        /// <summary>
        /// 包装宽
        /// </summary>
        [SugarColumn(ColumnName = "PackageWidth")]
        public string PackageWidth { get; set; }
        /// <summary>
        /// 包装高
        /// </summary>
        [SugarColumn(ColumnName = "PackageHeight")]
        public string PackageHeight { get; set; }
        /// <summary>
        /// 包装重
        /// </summary>
        [SugarColumn(ColumnName = "PackageWeight")]
        public string PackageWeight { get; set; }
        /// <summary>
        /// 运输重量
        /// </summary>
        [SugarColumn(ColumnName = "ShippingWeight")]
        public string ShippingWeight { get; set; }
        /// <summary>
        /// 产品市场参考价（含税）
        /// </summary>
        [SugarColumn(ColumnName = "MSRPWithTax")]
        public string MSRPWithTax { get; set; }
        /// <summary>
        /// 产品市场参考价
        /// </summary>
        [SugarColumn(ColumnName = "MSRP")]
        public decimal? MSRP { get; set; }
        /// <summary>
        /// 最大订购数量
        /// </summary>
        [SugarColumn(ColumnName = "MaxOrderQuantity")]
        public int? MaxOrderQuantity { get; set; }
        /// <summary>
        /// 是否超过65支付警告
        /// </summary>
        [SugarColumn(ColumnName = "Prop65")]
        public int? Prop65 { get; set; }
        /// <summary>
        /// CPSIA警告
        /// </summary>
        [SugarColumn(ColumnName = "CPSIAWarning")]
        public string CPSIAWarning { get; set; }
        /// <summary>
        /// CPSIA警告描述
        /// </summary>
        [SugarColumn(ColumnName = "CPSIAWarningDescription")]
        public string CPSIAWarningDescription { get; set; }
        /// <summary>
        /// 法律免责声明
        /// </summary>
        [SugarColumn(ColumnName = "LegalDisclaimer")]
        public string LegalDisclaimer { get; set; }
        /// <summary>
        /// 生产商
        /// </summary>
        [SugarColumn(ColumnName = "Manufacture")]
        public string Manufacture { get; set; }
        /// <summary>
        /// 生产商零件号
        /// </summary>
        [SugarColumn(ColumnName = "MfrPartNumber")]
        public string MfrPartNumber { get; set; }
        /// <summary>
        /// 搜索关键字
        /// </summary>
        [SugarColumn(ColumnName = "SearchTerms")]
        public string SearchTerms { get; set; }
        /// <summary>
        /// 白金关键字
        /// </summary>
        [SugarColumn(ColumnName = "PlatinumKeywords")]
        public string PlatinumKeywords { get; set; }
        /// <summary>
        /// 是否是收藏品
        /// </summary>
        [SugarColumn(ColumnName = "Memorabilia")]
        public short? Memorabilia { get; set; }
        /// <summary>
        /// 用于
        /// </summary>
        [SugarColumn(ColumnName = "UsedFor")]
        public string UsedFor { get; set; }
        /// <summary>
        /// 其他项目属性
        /// </summary>
        [SugarColumn(ColumnName = "OtherItemAttributes")]
        public string OtherItemAttributes { get; set; }
        /// <summary>
        /// 目标受众
        /// </summary>
        [SugarColumn(ColumnName = "TargetAudience")]
        public string TargetAudience { get; set; }
        /// <summary>
        /// 主题内容
        /// </summary>
        [SugarColumn(ColumnName = "SubjectContent")]
        public string SubjectContent { get; set; }
        /// <summary>
        /// 礼品包是否有用
        /// </summary>
        [SugarColumn(ColumnName = "IsGiftWrapAvailable")]
        public short? IsGiftWrapAvailable { get; set; }
        /// <summary>
        /// 上传物品是否是礼品信息
        /// </summary>
        [SugarColumn(ColumnName = "IsGiftMessageAvailable")]
        public short? IsGiftMessageAvailable { get; set; }
        /// <summary>
        /// 父SKU
        /// </summary>
        [SugarColumn(ColumnName = "Psku")]
        public string Psku { get; set; }
        /// <summary>
        ///  AmazonListProductType 根据ProductType获取
        /// </summary>
        [SugarColumn(ColumnName = "NodeID")]
        public string NodeID { get; set; }
        /// <summary>
        /// 父SKU类型
        /// </summary>
        [SugarColumn(ColumnName = "ProductType")]
        public string ProductType { get; set; }
        /// <summary>
        /// 父子类型。Parent父，Child子
        /// </summary>
        [SugarColumn(ColumnName = "Variant")]
        public string Variant { get; set; }
        /// <summary>
        /// 备货时间
        /// </summary>
        [SugarColumn(ColumnName = "StockTime")]
        public int? StockTime { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 发布站点
        /// </summary>
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        /// <summary>
        /// ItemType is free text, and this class lists no allowed values for it. It is stored
        /// separately from ProductType, Variant and NodeID, so setting one of those never fills
        /// this column.
        /// </summary>
        [SugarColumn(ColumnName = "ItemType")]
        public string ItemType { get; set; }
        /// <summary>
        /// Status is a nullable int, so a row can exist with no status at all. Null and 0 are
        /// different stored values, and a query for one does not match the other.
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// SellerID identifies the store as text. The child, image and feed-record tables have
        /// columns of the same or similar name, but nothing in this class links them.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// UserID is text with no format rule here. It is the only user column on this class and is
        /// kept separate from the store in SellerID.
        /// </summary>
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }
        /// <summary>
        /// LaunchTime, PublishTime, AddTime and LastTime are four separate nullable timestamps.
        /// This class fills in none of them, so each stays null until a caller writes it, and
        /// whether the value is local or UTC is whatever the caller supplies.
        /// </summary>
        [SugarColumn(ColumnName = "LaunchTime")]
        public DateTime? LaunchTime { get; set; }
        /// <summary>
        /// Remark is plain text with no length or format rule in this class. The child, image and
        /// feed-record tables each have their own Remark column, so a note here does not appear on
        /// those rows.
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 叶子分类Node_ID列表
        /// </summary>
        [SugarColumn(ColumnName = "NodeIdList")]
        public string NodeIdList { get; set; }
        /// <summary>
        /// 物品是否需要电池
        /// </summary>
        [SugarColumn(ColumnName = "AreBatteriesRequired")]
        public int? AreBatteriesRequired { get; set; }
        /// <summary>
        /// 物品是否附带电池
        /// </summary>
        [SugarColumn(ColumnName = "AreBatteriesIncluded")]
        public int? AreBatteriesIncluded { get; set; }
        /// <summary>
        /// 物品需要的电池类型
        /// </summary>
        [SugarColumn(ColumnName = "BatteryType")]
        public string BatteryType { get; set; }
        /// <summary>
        /// 物品需要的电池数量
        /// </summary>
        [SugarColumn(ColumnName = "NumberOfBatteries")]
        public int? NumberOfBatteries { get; set; }
        /// <summary>
        /// 推荐分类
        /// </summary>
        [SugarColumn(ColumnName = "RecommendedBrowseNode")]
        public string RecommendedBrowseNode { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// Landing App Publish Time
        /// </summary>
        [SugarColumn(ColumnName = "PublishTime")]
        public DateTime? PublishTime { get; set; }
        /// <summary>
        /// amazon支持的货币
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// FlashPoint is text, not a number, so it is stored exactly as written and must be parsed
        /// before any numeric comparison. HazmatUnitedNationsRegulatoryID and SafetyDataSheetURL
        /// next to it are also unchecked text.
        /// </summary>
        [SugarColumn(ColumnName = "FlashPoint")]
        public string FlashPoint { get; set; }
        /// <summary>
        /// 联合国危险货物法规编号
        /// </summary>
        [SugarColumn(ColumnName = "HazmatUnitedNationsRegulatoryID")]
        public string HazmatUnitedNationsRegulatoryID { get; set; }
        /// <summary>
        /// 该产品的安全数据表的URL
        /// </summary>
        [SugarColumn(ColumnName = "SafetyDataSheetURL")]
        public string SafetyDataSheetURL { get; set; }
        /// <summary>
        /// ImgID is text with no format fixed here. The child table has its own ImgID column, so
        /// child rows can carry image ids that differ from this one.
        /// </summary>
        [SugarColumn(ColumnName = "ImgID")]
        public string ImgID { get; set; }
        /// <summary>
        /// CodeType is free text, and this class lists no allowed values for it. It is set once for
        /// the whole record; child rows have no column of their own for it.
        /// </summary>
        [SugarColumn(ColumnName = "CodeType")]
        public string CodeType { get; set; }
        /// <summary>
        /// TaxCode is kept as text, so codes with leading zeros or letters are stored exactly as
        /// given. Like CodeType, it has no list of allowed values in this class.
        /// </summary>
        [SugarColumn(ColumnName = "TaxCode")]
        public string TaxCode { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        [SugarColumn(ColumnName = "OperationType")]
        public string OperationType { get; set; }
        /// <summary>
        /// BrandSettled is a nullable bool, so it has three states: true, false, and null when
        /// never set. The column name starts in lowercase, and ColumnName keeps it bound to the
        /// PascalCase property.
        /// </summary>
        [SugarColumn(ColumnName = "brandSettled")]
        public bool? BrandSettled { get; set; }
        /// <summary>
        /// 主副图+详细描述:1,2,3,D
        /// </summary>
        [SugarColumn(ColumnName = "ImgContent")]
        public string ImgContent { get; set; }
        /// <summary>
        /// 元素分类
        /// </summary>
        [SugarColumn(ColumnName = "GHSClassificationClass")]
        public string GHSClassificationClass { get; set; }
        /// <summary>
        /// 供应商危险品
        /// </summary>
        [SugarColumn(ColumnName = "SupplierDeclaredDGHZRegulation")]
        public string SupplierDeclaredDGHZRegulation { get; set; }
        /// <summary>
        /// 模板ID
        /// </summary>
        [SugarColumn(ColumnName = "TemplateID")]
        public int? TemplateID { get; set; }
        ///<summary>
        ///SKU
        ///</summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 父ASIN
        /// </summary>
        [SugarColumn(ColumnName = "ParentASIN")]
        public string ParentASIN { get; set; }
    }
}
