/*
 * Maps one row of the T_Amazon_Template_subject table to a SqlSugar entity. Each property is bound
 * by its SugarColumn attribute to the named column, so queries written against C# names are
 * translated to those columns, as with BrandSettled to brandSettled. Sizes and weights are
 * strings, so any arithmetic on them needs parsing first, while MSRP is a decimal. Similar-looking
 * fields use different types (IsGiftWrapAvailable is short?, AreBatteriesRequired is int?,
 * BrandSettled is bool?), so each must be set with its own type. Nearly every value is nullable,
 * so unset columns read back as null.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("T_Amazon_Template_subject")]
    public partial class TAmazonTemplateSubject
    {
           /// <summary>
           /// The parameterless constructor sets nothing, so a new instance starts with ID 0 and
           /// every other property null; code that builds a row to insert has to fill the fields it
           /// needs itself.
           /// </summary>
           public TAmazonTemplateSubject(){


           }

        /// <summary>
        /// ID is both key and identity. SqlSugar leaves identity columns out of the INSERT it
        /// builds, so the database assigns the value and any ID set beforehand is not stored, while
        /// updates and deletes by entity use it to find the row. TAmazonTemplateChild has an int
        /// Pid documented as the parent table ID, which matches this type, but no navigation
        /// property or foreign-key mapping ties the two, so any link is only by matching values.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        [SugarColumn(ColumnName = "Brand")]
        public string Brand { get; set; }
        /// <summary>
        /// 设计人
        /// </summary>
        [SugarColumn(ColumnName = "Designer")]
        public string Designer { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// 五行描述
        /// </summary>
        [SugarColumn(ColumnName = "Bulletpoint")]
        public string Bulletpoint { get; set; }
        /// <summary>
        /// 产品长
        /// </summary>
        [SugarColumn(ColumnName = "ItemLength")]
        public string ItemLength { get; set; }
        /// <summary>
        /// 产品宽
        /// </summary>
        [SugarColumn(ColumnName = "ItemWidth")]
        public string ItemWidth { get; set; }
        /// <summary>
        /// 产品高
        /// </summary>
        [SugarColumn(ColumnName = "ItemHeight")]
        public string ItemHeight { get; set; }
        /// <summary>
        /// 产品重
        /// </summary>
        [SugarColumn(ColumnName = "ItemWeight")]
        public string ItemWeight { get; set; }
        /// <summary>
        /// 产品体积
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
        /// 物流重量
        /// </summary>
        [SugarColumn(ColumnName = "ShippingWeight")]
        public string ShippingWeight { get; set; }
        /// <summary>
        /// 零售价含税
        /// </summary>
        [SugarColumn(ColumnName = "MSRPWithTax")]
        public string MSRPWithTax { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        [SugarColumn(ColumnName = "MSRP")]
        public decimal? MSRP { get; set; }
        /// <summary>
        /// 最大订单量
        /// </summary>
        [SugarColumn(ColumnName = "MaxOrderQuantity")]
        public int? MaxOrderQuantity { get; set; }
        /// <summary>
        /// 加州65号提案
        /// </summary>
        [SugarColumn(ColumnName = "Prop65")]
        public int? Prop65 { get; set; }
        /// <summary>
        /// CPSIAWarning
        /// </summary>
        [SugarColumn(ColumnName = "CPSIAWarning")]
        public string CPSIAWarning { get; set; }
        /// <summary>
        /// CPSIAWarningDescription
        /// </summary>
        [SugarColumn(ColumnName = "CPSIAWarningDescription")]
        public string CPSIAWarningDescription { get; set; }
        /// <summary>
        /// 产品法规
        /// </summary>
        [SugarColumn(ColumnName = "LegalDisclaimer")]
        public string LegalDisclaimer { get; set; }
        /// <summary>
        ///  manufacturer
        /// </summary>
        [SugarColumn(ColumnName = "Manufacture")]
        public string Manufacture { get; set; }
        /// <summary>
        /// 制造商零件编号
        /// </summary>
        [SugarColumn(ColumnName = "MfrPartNumber")]
        public string MfrPartNumber { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        [SugarColumn(ColumnName = "SearchTerms")]
        public string SearchTerms { get; set; }
        /// <summary>
        /// 白金关键字
        /// </summary>
        [SugarColumn(ColumnName = "PlatinumKeywords")]
        public string PlatinumKeywords { get; set; }
        /// <summary>
        /// Memorabilia
        /// </summary>
        [SugarColumn(ColumnName = "Memorabilia")]
        public short? Memorabilia { get; set; }
        /// <summary>
        /// UsedFor
        /// </summary>
        [SugarColumn(ColumnName = "UsedFor")]
        public string UsedFor { get; set; }
        /// <summary>
        /// 其他属性
        /// </summary>
        [SugarColumn(ColumnName = "OtherItemAttributes")]
        public string OtherItemAttributes { get; set; }
        /// <summary>
        /// 受众
        /// </summary>
        [SugarColumn(ColumnName = "TargetAudience")]
        public string TargetAudience { get; set; }
        /// <summary>
        /// SubjectContent
        /// </summary>
        [SugarColumn(ColumnName = "SubjectContent")]
        public string SubjectContent { get; set; }
        /// <summary>
        /// 可否礼品包装
        /// </summary>
        [SugarColumn(ColumnName = "IsGiftWrapAvailable")]
        public short? IsGiftWrapAvailable { get; set; }
        /// <summary>
        /// 可否留言
        /// </summary>
        [SugarColumn(ColumnName = "IsGiftMessageAvailable")]
        public short? IsGiftMessageAvailable { get; set; }
        /// <summary>
        /// 父SKU
        /// </summary>
        [SugarColumn(ColumnName = "Psku")]
        public string Psku { get; set; }
        /// <summary>
        /// NodeID
        /// </summary>
        [SugarColumn(ColumnName = "NodeID")]
        public string NodeID { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        [SugarColumn(ColumnName = "ProductType")]
        public string ProductType { get; set; }
        /// <summary>
        /// 变体
        /// </summary>
        [SugarColumn(ColumnName = "Variant")]
        public string Variant { get; set; }
        /// <summary>
        /// 备货周期
        /// </summary>
        [SugarColumn(ColumnName = "StockTime")]
        public int? StockTime { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 站点
        /// </summary>
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        /// <summary>
        /// item类型
        /// </summary>
        [SugarColumn(ColumnName = "ItemType")]
        public string ItemType { get; set; }
        /// <summary>
        /// 状态(1待交接2待传递3传递成功4传递失败)
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// 用户
        /// </summary>
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        [SugarColumn(ColumnName = "LaunchTime")]
        public DateTime? LaunchTime { get; set; }
        /// <summary>
        /// 备注(反馈信息)
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 节点编号列表
        /// </summary>
        [SugarColumn(ColumnName = "NodeIdList")]
        public string NodeIdList { get; set; }
        /// <summary>
        /// 是否需要电池
        /// </summary>
        [SugarColumn(ColumnName = "AreBatteriesRequired")]
        public int? AreBatteriesRequired { get; set; }
        /// <summary>
        /// 产品属性含电池
        /// </summary>
        [SugarColumn(ColumnName = "AreBatteriesIncluded")]
        public int? AreBatteriesIncluded { get; set; }
        /// <summary>
        /// 电池类型
        /// </summary>
        [SugarColumn(ColumnName = "BatteryType")]
        public string BatteryType { get; set; }
        /// <summary>
        /// 电池个数
        /// </summary>
        [SugarColumn(ColumnName = "NumberOfBatteries")]
        public int? NumberOfBatteries { get; set; }
        /// <summary>
        /// 目录树编码
        /// </summary>
        [SugarColumn(ColumnName = "RecommendedBrowseNode")]
        public string RecommendedBrowseNode { get; set; }
        /// <summary>
        /// 状态变更时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        [SugarColumn(ColumnName = "PublishTime")]
        public DateTime? PublishTime { get; set; }
        /// <summary>
        /// CurrencyCode
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// FlashPoint
        /// </summary>
        [SugarColumn(ColumnName = "FlashPoint")]
        public string FlashPoint { get; set; }
        /// <summary>
        /// HazmatUnitedNationsRegulatoryID
        /// </summary>
        [SugarColumn(ColumnName = "HazmatUnitedNationsRegulatoryID")]
        public string HazmatUnitedNationsRegulatoryID { get; set; }
        /// <summary>
        /// SafetyDataSheetURL
        /// </summary>
        [SugarColumn(ColumnName = "SafetyDataSheetURL")]
        public string SafetyDataSheetURL { get; set; }
        /// <summary>
        /// ImgID
        /// </summary>
        [SugarColumn(ColumnName = "ImgID")]
        public string ImgID { get; set; }
        /// <summary>
        /// CodeType
        /// </summary>
        [SugarColumn(ColumnName = "CodeType")]
        public string CodeType { get; set; }
        /// <summary>
        /// TaxCode
        /// </summary>
        [SugarColumn(ColumnName = "TaxCode")]
        public string TaxCode { get; set; }
        /// <summary>
        /// OperationType
        /// </summary>
        [SugarColumn(ColumnName = "OperationType")]
        public string OperationType { get; set; }
        /// <summary>
        /// brandSettled
        /// </summary>
        [SugarColumn(ColumnName = "brandSettled")]
        public bool? BrandSettled { get; set; }
        /// <summary>
        /// 产品描述Html
        /// </summary>
        [SugarColumn(ColumnName = "ImgContent")]
        public string ImgContent { get; set; }
        /// <summary>
        /// ghsClassificationClass
        /// </summary>
        [SugarColumn(ColumnName = "GHSClassificationClass")]
        public string GHSClassificationClass { get; set; }
        /// <summary>
        /// supplierDeclaredDGHZRegulation
        /// </summary>
        [SugarColumn(ColumnName = "SupplierDeclaredDGHZRegulation")]
        public string SupplierDeclaredDGHZRegulation { get; set; }
        /// <summary>
        /// ProductCode
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name { get; set; }





    }
}
