using SqlSugar;
using System;

namespace QUASATOR.Model
{
    //发布草稿
    [SugarTable("AliExpress_Listing_Drafts")]
    public class AliexpressListingDrafts
    {
        /// <summary>
        /// 主标识
        /// </summary>
        [SugarColumn(IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 对应的操作状体的唯一标识
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, ColumnName = "recordid")]
        public Guid Recordid { get; set; }
        /// <summary>
        /// 草稿名称
        /// </summary>
        [SugarColumn(ColumnName = "DraftName")]
        public string DraftName { get; set; }

        /// <summary>
        /// 日志ID
        /// </summary>
        [SugarColumn(ColumnName = "logID")]
        public Guid? LogID { get; set; }
        /// <summary>
        /// 账号ID AliexpressAuth.SellerID
        /// </summary>
        [SugarColumn(ColumnName = "sellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 产品ID 由发布产品的时候生产
        /// </summary>
        [SugarColumn(ColumnName = "productId")]
        public string ProductId { get; set; }
        /// <summary>
        /// 服务模板ID
        /// </summary>
        [SugarColumn(ColumnName = "promiseTemplateId")]
        public string PromiseTemplateId { get; set; }
        /// <summary>
        /// 商品详情HTML
        /// </summary>
        [SugarColumn(ColumnName = "detail")]
        public string Detail { get; set; }
        /// <summary>
        /// 【前端没有没有用到，这里做重量单位互转】包装重量
        /// </summary>
        [SugarColumn(ColumnName = "addWeight")]
        public decimal? AddWeight { get; set; }
        /// <summary>
        ///【前端没有没有用到，这里做重量单位互转】添加的重量对应的  重量单位 kg（千克），g（克），oz（盎司），lb（磅)，mg（毫克)
        /// </summary>
        [SugarColumn(ColumnName = "addUnit")]
        public int? AddUnit { get; set; }
        /// <summary>
        /// MyAliexpress上面显示什么单位   对应价格配置中的“产品成本”里面的单位    发布时候转为 kg
        /// </summary>
        [SugarColumn(ColumnName = "baseUnit")]
        public int? BaseUnit { get; set; }
        /// <summary>
        ///发布类型：1发布，2编辑
        /// </summary>
        [SugarColumn(ColumnName = "src")]
        public string Src { get; set; }
        /// <summary>
        /// 产品分组ID
        /// </summary>
        [SugarColumn(ColumnName = "groupId")]
        public string GroupId { get; set; }
        /// <summary>
        /// 非SKU价格
        /// </summary>
        [SugarColumn(ColumnName = "productPrice")]
        public decimal ProductPrice { get; set; }
        /// <summary>
        /// 是否需要审核视频缩略图
        /// </summary>
        [SugarColumn(ColumnName = "isImageDynamic")]
        public bool IsImageDynamic { get; set; }
        /// <summary>
        /// 包装宽度
        /// </summary>
        [SugarColumn(ColumnName = "packageWidth")]
        public int PackageWidth { get; set; }
        /// <summary>
        /// 包装长度
        /// </summary>
        [SugarColumn(ColumnName = "packageLength")]
        public int PackageLength { get; set; }

        /// <summary>
        /// 包装高度
        /// </summary>
        [SugarColumn(ColumnName = "packageHeight")]
        public int PackageHeight { get; set; }
        /// <summary>
        /// 产品计量单位
        /// </summary>
        [SugarColumn(ColumnName = "productUnit")]
        public string ProductUnit { get; set; }
        /// <summary>
        /// 产品类目ID
        /// </summary>
        [SugarColumn(ColumnName = "categoryId")]
        public string CategoryId { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        [SugarColumn(ColumnName = "wsValidNum")]
        public int WsValidNum { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        [SugarColumn(ColumnName = "subject")]
        public string Subject { get; set; }
        /// <summary>
        /// 【前端没有没有用到，这里做重量单位互转】产品毛重
        /// </summary>
        [SugarColumn(ColumnName = "grossWeight")]
        public decimal GrossWeight { get; set; }
        /// <summary>
        /// 产品主图片url(必须五张)
        /// </summary>
        [SugarColumn(ColumnName = "imageURLs")]
        public string ImageURLs { get; set; }
        /// <summary>
        /// 图片是否有水印
        /// </summary>
        [SugarColumn(ColumnName = "isImageWatermark")]
        public bool? IsImageWatermark { get; set; }
        /// <summary>
        /// 发货期
        /// </summary>
        [SugarColumn(ColumnName = "deliveryTime")]
        public int DeliveryTime { get; set; }
        /// <summary>
        /// 是否多个产品打包销售
        /// </summary>
        [SugarColumn(ColumnName = "packageType")]
        public bool PackageType { get; set; }
        /// <summary>
        ///   批发价折扣
        /// </summary>
        [SugarColumn(ColumnName = "bulkDiscount")]
        public int? BulkDiscount { get; set; }
        /// <summary>
        /// 批发产品的件数
        /// </summary>
        [SugarColumn(ColumnName = "bulkOrder")]
        public int? BulkOrder { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        [SugarColumn(ColumnName = "keyword")]
        public string Keyword { get; set; }
        /// <summary>
        /// 产品销售方式 打包销售(1) or 单件销售(0)
        /// </summary>
        [SugarColumn(ColumnName = "isPackSell")]
        public bool? IsPackSell { get; set; }
        /// <summary>
        /// 自定义关键词1
        /// </summary>
        [SugarColumn(ColumnName = "productMoreKeywords1")]
        public string ProductMoreKeywords1 { get; set; }
        /// <summary>
        /// 自定义关键词2
        /// </summary>
        [SugarColumn(ColumnName = "productMoreKeywords2")]
        public string ProductMoreKeywords2 { get; set; }
        /// <summary>
        /// 计算产品件数单位
        /// </summary>
        [SugarColumn(ColumnName = "lotNum")]
        public int? LotNum { get; set; }
        /// <summary>
        /// 简易模式产品描述
        /// </summary>
        [SugarColumn(ColumnName = "summary")]
        public string Summary { get; set; }
        /// <summary>
        /// 运费模板ID
        /// </summary>
        [SugarColumn(ColumnName = "freightTemplateId")]
        public string FreightTemplateId { get; set; }
        /// <summary>
        /// SKU编码
        /// </summary>
        [SugarColumn(ColumnName = "skuCode")]
        public string SkuCode { get; set; }
        /// <summary>
        /// sku是否有库存
        /// </summary>
        [SugarColumn(ColumnName = "skuStock")]
        public bool? SkuStock { get; set; }
        /// <summary>
        /// 产品状态  saveToSellPool    under_review  despublished review fail
        /// </summary>
        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "addTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        [SugarColumn(ColumnName = "addUser")]
        public string AddUser { get; set; }
        /// <summary>
        /// 是否有效 1 有效 0 删除
        /// </summary>
        [SugarColumn(ColumnName = "isValid")]
        public string IsValid { get; set; }
        /// <summary>
        /// 最后操作人
        /// </summary>
        [SugarColumn(ColumnName = "lastUpdater")]
        public string LastUpdater { get; set; }
        /// <summary>
        /// 最后操作时间
        /// </summary>
        [SugarColumn(ColumnName = "lastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// 失败原因
        /// </summary>
        [SugarColumn(ColumnName = "errorMessage")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 产品属性 字符拼接-需要解析
        /// </summary>
        [SugarColumn(ColumnName = "aeopAeProductPropertys")]
        public string AeopAeProductPropertys { get; set; }
        /// <summary>
        /// SKU属性集合 字符拼接-需要解析
        /// </summary>
        [SugarColumn(ColumnName = "aeopAeProductSKUs")]
        public string AeopAeProductSKUs { get; set; }
        /// <summary>
        /// 上传状态新发布（new）  重发布（re）
        /// </summary>
        [SugarColumn(ColumnName = "uploadType")]
        public string UploadType { get; set; }
        /// <summary>
        /// 预计上架时间
        /// </summary>
        [SugarColumn(ColumnName = "EstimatedPublishTime")]
        public DateTime? EstimatedPublishTime { get; set; }
        /// <summary>
        /// 实际上架时间
        /// </summary>
        [SugarColumn(ColumnName = "PublishTime")]
        public DateTime? PublishTime { get; set; }
        /// <summary>
        /// SKU属性发生变化时商品主图变化属性ID
        /// </summary>
        [SugarColumn(ColumnName = "SkuImgPropertyID")]
        public string SkuImgPropertyID { get; set; }

    }
}
