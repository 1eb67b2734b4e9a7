using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one published product per row to the AliExpress_Listing table. ID is a database
    /// identity, so inserts leave it unset and read it back. ProductId is a separate string column,
    /// not the key, and nothing here makes it unique, so a sync that re-imports the same product
    /// must look it up first or it will create a second row. Nearly every column is nullable, so a
    /// row can exist before prices, sizes or times are filled. ProductMinPrice and ProductMaxPrice
    /// are two separate columns and nothing here keeps min at or below max. Price is a single
    /// decimal despite its "price type" comment, so it cannot hold the store/all text values that
    /// comment lists. Status and Display are free strings, so filters must match the exact text the
    /// writer stored. BulkOrder, BulkDiscount, LotNum, package sizes and DeliveryDays are int?, so
    /// a null means "not set", which is not the same as zero. SkuImgPropertyID has the same column
    /// name as on the draft entity.
    /// </summary>
    [SugarTable("AliExpress_Listing")]
    public class AliexpressListing
    {
        /// <summary>
        /// 编号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 产品标识（AE产品ID）
        /// </summary>
        [SugarColumn(ColumnName = "ProductId")]
        public string ProductId { get; set; }
        /// <summary>
        /// 商品标题（AE标题）
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 主图URL
        /// </summary>
        [SugarColumn(ColumnName = "ImageURLs")]
        public string ImageURLs { get; set; }
        /// <summary>
        /// 商品最小价格
        /// </summary>
        [SugarColumn(ColumnName = "ProductMinPrice")]
        public decimal? ProductMinPrice { get; set; }
        /// <summary>
        /// 商品最大价格
        /// </summary>
        [SugarColumn(ColumnName = "ProductMaxPrice")]
        public decimal? ProductMaxPrice { get; set; }
        /// <summary>
        /// Display状态
        /// </summary>
        [SugarColumn(ColumnName = "Display")]
        public string Display { get; set; }
        /// <summary>
        /// 运费模板id
        /// </summary>
        [SugarColumn(ColumnName = "FreightTemplateId")]
        public string FreightTemplateId { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        [SugarColumn(ColumnName = "OwnerMemberId")]
        public string OwnerMemberId { get; set; }
        /// <summary>
        /// 当前账号的表ID
        /// </summary>
        [SugarColumn(ColumnName = "OwnerMemberSeq")]
        public string OwnerMemberSeq { get; set; }
        /// <summary>
        /// ProductInfo.ModifyTime
        /// </summary>
        [SugarColumn(ColumnName = "ModifyTime")]
        public DateTime? ModifyTime { get; set; }
        /// <summary>
        /// 数据创建时间
        /// </summary>
        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 下架时间
        /// </summary>
        [SugarColumn(ColumnName = "OfflineDate")]
        public DateTime? OfflineDate { get; set; }
        /// <summary>
        /// 发布状态[this store(Online)/all store(Off-line)/Remove]
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// 批发数量
        /// </summary>
        [SugarColumn(ColumnName = "BulkOrder")]
        public int? BulkOrder { get; set; }
        /// <summary>
        /// 批发折扣
        /// </summary>
        [SugarColumn(ColumnName = "BulkDiscount")]
        public int? BulkDiscount { get; set; }
        /// <summary>
        /// 产品分类Id
        /// </summary>
        [SugarColumn(ColumnName = "CategoryId")]
        public string CategoryId { get; set; }
        /// <summary>
        /// 是否多个产品打包一起出售（如手机壳，一次出售二十个）
        /// </summary>
        [SugarColumn(ColumnName = "PackageType")]
        public bool? PackageType { get; set; }
        /// <summary>
        /// 一次出售的数量
        /// </summary>
        [SugarColumn(ColumnName = "LotNum")]
        public int? LotNum { get; set; }
        /// <summary>
        /// 价格类型[productPrice-store-all]
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// 产品描述
        /// </summary>
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// 产品关键词
        /// </summary>
        [SugarColumn(ColumnName = "Keyword")]
        public string Keyword { get; set; }
        /// <summary>
        /// 产品关键词1
        /// </summary>
        [SugarColumn(ColumnName = "Keywords1")]
        public string Keywords1 { get; set; }
        /// <summary>
        /// 产品关键词2
        /// </summary>
        [SugarColumn(ColumnName = "Keywords2")]
        public string Keywords2 { get; set; }
        /// <summary>
        /// 产品单位
        /// </summary>
        [SugarColumn(ColumnName = "ProductUnit")]
        public string ProductUnit { get; set; }
        /// <summary>
        /// 包装长度
        /// </summary>
        [SugarColumn(ColumnName = "PackageLength")]
        public int? PackageLength { get; set; }
        /// <summary>
        /// 包装高度
        /// </summary>
        [SugarColumn(ColumnName = "PackageHeight")]
        public int? PackageHeight { get; set; }
        /// <summary>
        /// 包装宽度
        /// </summary>
        [SugarColumn(ColumnName = "PackageWidth")]
        public int? PackageWidth { get; set; }
        /// <summary>
        /// 产品毛重
        /// </summary>
        [SugarColumn(ColumnName = "GrossWeight")]
        public decimal? GrossWeight { get; set; }
        /// <summary>
        /// 是否需要审核主图视频缩略图
        /// </summary>
        [SugarColumn(ColumnName = "IsImageDynamic")]
        public bool? IsImageDynamic { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        [SugarColumn(ColumnName = "IsPackSell")]
        public bool? IsPackSell { get; set; }
        /// <summary>
        /// Image with watermark
        /// </summary>
        [SugarColumn(ColumnName = "IsImageWatermark")]
        public bool? IsImageWatermark { get; set; }
        /// <summary>
        /// 状态类型
        /// </summary>
        [SugarColumn(ColumnName = "StatusType")]
        public string StatusType { get; set; }
        /// <summary>
        /// 分组ID
        /// </summary>
        [SugarColumn(ColumnName = "GroupId")]
        public string GroupId { get; set; }
        /// <summary>
        /// 发货天数
        /// </summary>
        [SugarColumn(ColumnName = "DeliveryDays")]
        public int? DeliveryDays { get; set; }
        /// <summary>
        /// 广告展示时间的天数
        /// </summary>
        [SugarColumn(ColumnName = "ValidNum")]
        public int? ValidNum { get; set; }
        /// <summary>
        /// 承诺服务模板Id
        /// </summary>
        [SugarColumn(ColumnName = "PromiseTemplateId")]
        public string PromiseTemplateId { get; set; }
        /// <summary>
        /// 记录添加人
        /// </summary>
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUser")]
        public string UpdateUser { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// 最后自动展示时间
        /// </summary>
        [SugarColumn(ColumnName = "LastAutoDisplayTime")]
        public DateTime? LastAutoDisplayTime { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [SugarColumn(ColumnName = "SkuCode")]
        public string SkuCode { get; set; }
        /// <summary>
        /// SKU属性发生变化时商品主图变化属性ID
        /// </summary>
        [SugarColumn(ColumnName = "SkuImgPropertyID")]
        public string SkuImgPropertyID { get; set; }
    }
}
