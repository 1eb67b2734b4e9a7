using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of Amazon_Listing_Attr, which holds the attributes of one SKU for one seller
    /// and site. The table gives the dimension columns a database default of 0 or 0.00, yet the
    /// properties stay nullable. A value read back as 0 may therefore mean "never filled in". A
    /// null written explicitly stays null rather than taking the default. Each size and weight is
    /// paired with its own unit string and must be read together with it.
    /// </summary>
    [SugarTable("Amazon_Listing_Attr")]
    public class AmazonListingAttr {
        /// <summary>
        /// Desc:自增ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Desc:卖家ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Desc:站点
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        /// <summary>
        /// Desc:SKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// Desc:产品编号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// Desc:EAN
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "StandardProductID")]
        public string StandardProductID { get; set; }
        /// <summary>
        /// Desc:ProductIDType
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductIDType")]
        public string ProductIDType { get; set; }
        /// <summary>
        /// Desc:品名
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// Desc:品牌
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Brand")]
        public string Brand { get; set; }
        /// <summary>
        /// Desc:制造商
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Manufacturer")]
        public string Manufacturer { get; set; }
        /// <summary>
        /// Desc:产品描述
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// Desc:发货重量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingWeight")]
        public decimal? ShippingWeight { get; set; }
        /// <summary>
        /// Desc:重量单位
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingWeightUnit")]
        public string ShippingWeightUnit { get; set; }
        /// <summary>
        /// Desc:ItemLength
        /// Default:0.00
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemLength")]
        public decimal? ItemLength { get; set; }
        /// <summary>
        /// Desc:ItemLengthUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemLengthUnit")]
        public string ItemLengthUnit { get; set; }
        /// <summary>
        /// Desc:ItemWidth
        /// Default:0.00
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemWidth")]
        public decimal? ItemWidth { get; set; }
        /// <summary>
        /// Desc:ItemHeight
        /// Default:0.00
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemHeight")]
        public decimal? ItemHeight { get; set; }
        /// <summary>
        /// Desc:ItemVolume
        /// Default:0.00
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemVolume")]
        public decimal? ItemVolume { get; set; }
        /// <summary>
        /// Desc:ItemVolumeUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemVolumeUnit")]
        public string ItemVolumeUnit { get; set; }
        /// <summary>
        /// Desc:ItemWeight
        /// Default:0.00
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemWeight")]
        public decimal? ItemWeight { get; set; }
        /// <summary>
        /// Desc:ItemWeightUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemWeightUnit")]
        public string ItemWeightUnit { get; set; }
        /// <summary>
        /// Desc:PackageLength
        /// Default:0
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageLength")]
        public decimal? PackageLength { get; set; }
        /// <summary>
        /// Desc:PackageLengthUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageLengthUnit")]
        public string PackageLengthUnit { get; set; }
        /// <summary>
        /// Desc:PackageWidth
        /// Default:0
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageWidth")]
        public decimal? PackageWidth { get; set; }
        /// <summary>
        /// Desc:PackageHeight
        /// Default:0
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageHeight")]
        public decimal? PackageHeight { get; set; }
        /// <summary>
        /// Desc:PackageWeight
        /// Default:0
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageWeight")]
        public decimal? PackageWeight { get; set; }
        /// <summary>
        /// Desc:PackageWeightUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageWeightUnit")]
        public string PackageWeightUnit { get; set; }
        /// <summary>
        /// Desc:发货渠道
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FulfillmentChannel")]
        public string FulfillmentChannel { get; set; }
        /// <summary>
        /// Desc:特性1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BulletPoint1")]
        public string BulletPoint1 { get; set; }
        /// <summary>
        /// Desc:特性2
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BulletPoint2")]
        public string BulletPoint2 { get; set; }
        /// <summary>
        /// Desc:特性3
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BulletPoint3")]
        public string BulletPoint3 { get; set; }
        /// <summary>
        /// Desc:特性4
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BulletPoint4")]
        public string BulletPoint4 { get; set; }
        /// <summary>
        /// Desc:特性5
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BulletPoint5")]
        public string BulletPoint5 { get; set; }
        /// <summary>
        /// Desc:产品类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemType")]
        public string ItemType { get; set; }
        /// <summary>
        /// Desc:ItemType1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemType1")]
        public string ItemType1 { get; set; }
        /// <summary>
        /// Desc:类商品
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductType")]
        public string ProductType { get; set; }
        /// <summary>
        /// Desc:价格
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemPrice")]
        public decimal? ItemPrice { get; set; }
        /// <summary>
        /// Desc:促销价
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SalePrice")]
        public decimal? SalePrice { get; set; }
        /// <summary>
        /// Desc:SaleStartDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SaleStartDate")]
        public DateTime? SaleStartDate { get; set; }
        /// <summary>
        /// Desc:SaleEndDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SaleEndDate")]
        public DateTime? SaleEndDate { get; set; }
        /// <summary>
        /// Desc:货币
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Desc:数量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// Desc:新旧程度
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ConditionType")]
        public string ConditionType { get; set; }
        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ConditionNote")]
        public string ConditionNote { get; set; }
        /// <summary>
        /// Desc:ManufacturerPartNumber
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MfrPartNumber")]
        public string MfrPartNumber { get; set; }
        /// <summary>
        /// Desc:ModelNumber
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ModelNumber")]
        public string ModelNumber { get; set; }
        /// <summary>
        /// Desc:SearchTerms1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SearchTerms1")]
        public string SearchTerms1 { get; set; }
        /// <summary>
        /// Desc:SearchTerms2
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SearchTerms2")]
        public string SearchTerms2 { get; set; }
        /// <summary>
        /// Desc:SearchTerms3
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SearchTerms3")]
        public string SearchTerms3 { get; set; }
        /// <summary>
        /// Desc:SearchTerms4
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SearchTerms4")]
        public string SearchTerms4 { get; set; }
        /// <summary>
        /// Desc:SearchTerms5
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SearchTerms5")]
        public string SearchTerms5 { get; set; }
        /// <summary>
        /// Desc:主图地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MainImageURL")]
        public string MainImageURL { get; set; }
        /// <summary>
        /// Desc:OtherImageURL1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL1")]
        public string OtherImageURL1 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL2
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL2")]
        public string OtherImageURL2 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL3
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL3")]
        public string OtherImageURL3 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL4
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL4")]
        public string OtherImageURL4 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL5
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL5")]
        public string OtherImageURL5 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL6
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL6")]
        public string OtherImageURL6 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL7
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL7")]
        public string OtherImageURL7 { get; set; }
        /// <summary>
        /// Desc:OtherImageURL8
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OtherImageURL8")]
        public string OtherImageURL8 { get; set; }
        /// <summary>
        /// Desc:SwatchImageURL
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SwatchImageURL")]
        public string SwatchImageURL { get; set; }
        /// <summary>
        /// Desc:HardwarePlatform
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "HardwarePlatform")]
        public string HardwarePlatform { get; set; }
        /// <summary>
        /// Desc:推荐年龄
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MinimumAgeRecommendation")]
        public string MinimumAgeRecommendation { get; set; }
        /// <summary>
        /// Desc:目标人群
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TargetAudience")]
        public string TargetAudience { get; set; }
        /// <summary>
        /// Desc:包装数量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PackageQuantity")]
        public int? PackageQuantity { get; set; }
        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// Desc:LogID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LogID")]
        public string LogID { get; set; }
        /// <summary>
        /// Desc:操作人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        /// <summary>
        /// Desc:操作时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// Desc:CheckUserID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CheckUserID")]
        public string CheckUserID { get; set; }
        /// <summary>
        /// Desc:CheckDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CheckDate")]
        public DateTime? CheckDate { get; set; }
        /// <summary>
        /// Desc:ErrorMessage
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Desc:CPSIAWarning
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CPSIAWarning")]
        public string CPSIAWarning { get; set; }
    }
}
