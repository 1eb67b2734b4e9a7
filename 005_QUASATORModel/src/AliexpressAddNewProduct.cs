using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///产品上传明细
	///</summary>
	[SugarTable("AliExpress_Add_New_Product")]
	public partial class AliexpressAddNewProduct
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. Recordid is a non-nullable
		   /// Guid key, so an unset value inserts Guid.Empty, and the caller must assign a new
		   /// Guid. Several non-nullable value columns write 0 or false when left unset. These are
		   /// ProductPrice, the package dimensions, WsValidNum, GrossWeight, DeliveryTime and
		   /// PackageType. WsValidNum and GrossWeight are value types even though their notes say
		   /// nullable, so they can never read back as null. AddUnit selects the unit of AddWeight:
		   /// 0 means KG and 1 means G. For example, AddWeight 500 with AddUnit 1 is half a
		   /// kilogram. BulkDiscount is an integer, so a 3.5 discount is stored as 350. ImageURLs
		   /// is a comma-separated list, so a URL containing a comma would split incorrectly.
		   /// Status is text, where "0" means not uploaded and "1" means succeeded. IsValid is
		   /// text, where "0" means invalid and "1" valid. LogID ties the row to its upload task.
		   /// AeopAeProductPropertys and AeopAeProductSKUs hold their data as single strings.
		   /// </summary>
		   public AliexpressAddNewProduct(){


		   }
		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="recordid",IsPrimaryKey=true)]
		   public Guid Recordid {get;set;}

		   /// <summary>
		   /// Desc:logID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="logID")]
		   public Guid? LogID {get;set;}

		   /// <summary>
		   /// Desc:sellerID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="sellerID")]
		   public string SellerID {get;set;}

		   /// <summary>
		   /// Desc:产品ID，要创建的产品的编码，由aliexpress.solution.product.posting.create接口生成
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="productId")]
		   public string ProductId {get;set;}

		   /// <summary>
		   /// Desc:承诺模版ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="promiseTemplateId")]
		   public string PromiseTemplateId {get;set;}

		   /// <summary>
		   /// Desc:产品详细描述
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="detail")]
		   public string Detail {get;set;}

		   /// <summary>
		   /// Desc:附加重量
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addWeight")]
		   public decimal? AddWeight {get;set;}

		   /// <summary>
		   /// Desc:附加重量单位。0 ：KG ，1 ：G
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addUnit")]
		   public int? AddUnit {get;set;}

		   /// <summary>
		   /// Desc:计重单位。0：Kilogram，1：Package，2： Piece ，3：Centimeter，4：Meter
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="baseUnit")]
		   public int? BaseUnit {get;set;}

		   /// <summary>
		   /// Desc:产品来源
		   ///0为PC发布产品；
		   ///1为旺铺管理产品；
		   ///2为wap端铺货产品；
		   ///4为客户端通过API发布的产品；
		   ///11为站外发品。
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="src")]
		   public string Src {get;set;}

		   /// <summary>
		   /// Desc:产品组ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="groupId")]
		   public string GroupId {get;set;}

		   /// <summary>
		   /// Desc:产品售价
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="productPrice")]
		   public decimal ProductPrice {get;set;}

		   /// <summary>
		   /// Desc:产品的图片是否动态
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="isImageDynamic")]
		   public bool IsImageDynamic {get;set;}

		   /// <summary>
		   /// Desc:包装宽度，打包后的产品尺寸，需要时请使用aliexpress.logistics.getProductSize接口同步
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="packageWidth")]
		   public int PackageWidth {get;set;}

		   /// <summary>
		   /// Desc:包装长度
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="packageLength")]
		   public int PackageLength {get;set;}

		   /// <summary>
		   /// Desc:包装高度
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="packageHeight")]
		   public int PackageHeight {get;set;}

		   /// <summary>
		   /// Desc:产品零售单位
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="productUnit")]
		   public string ProductUnit {get;set;}

		   /// <summary>
		   /// Desc:产品类目ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="categoryId")]
		   public string CategoryId {get;set;}

		   /// <summary>
		   /// Desc:零售有效时间，产品下架时长，单位天，默认永久有效
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="wsValidNum")]
		   public int WsValidNum {get;set;}

		   /// <summary>
		   /// Desc:标题
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="subject")]
		   public string Subject {get;set;}

		   /// <summary>
		   /// Desc:毛重，打包时的重量，需要时请使用aliexpress.logistics.getProductSize接口同步
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="grossWeight")]
		   public decimal GrossWeight {get;set;}

		   /// <summary>
		   /// Desc:产品图片地址，图片格式；用“逗号”分割
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="imageURLs")]
		   public string ImageURLs {get;set;}

		   /// <summary>
		   /// Desc:是否使用水印
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="isImageWatermark")]
		   public bool? IsImageWatermark {get;set;}

		   /// <summary>
		   /// Desc:发货期(天)。
		   ///发货期是买家拍下商品后，卖家完成备货并交付物流的预计时间。
		   ///1 发货期是自然天；
		   ///2 发货期大于3天的时候，按31天的一级类目商品，需要额外根据备货时长的承诺给予10分，备货时长默认为7天，其他类目，需要额外根据备货时长的承诺给予5分；
		   ///3 发货期小于等于3 天的时候，按31天的一级类目商品，需要额外根据备货时长的承诺给予20分，其他类目，需要额外根据备货时长的承诺给予10分。
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="deliveryTime")]
		   public int DeliveryTime {get;set;}

		   /// <summary>
		   /// Desc:是否零售产品，false：否，true：是
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="packageType")]
		   public bool PackageType {get;set;}

		   /// <summary>
		   /// Desc:批量折扣，比如350或者3.5折
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="bulkDiscount")]
		   public int? BulkDiscount {get;set;}

		   /// <summary>
		   /// Desc:批量折扣件数
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="bulkOrder")]
		   public int? BulkOrder {get;set;}

		   /// <summary>
		   /// Desc:主关键字，如果这里没有写，将从標題里面抽取关键字，并且里面不可以含有特殊字符！<>%&&',"\ ，另外没有关键字的产品，审核将不能通过。
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="keyword")]
		   public string Keyword {get;set;}

		   /// <summary>
		   /// Desc:是否打包销售，true：是，false：否，如果是true，response返回LOT都为1；若为false，则第一个SKU对应的LOT为1
		   /// Default:(1)
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="isPackSell")]
		   public bool? IsPackSell {get;set;}

		   /// <summary>
		   /// Desc:产品的搜索关键词。
		   ///可以选填，用于帮助商品匹配搜索
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="productMoreKeywords1")]
		   public string ProductMoreKeywords1 {get;set;}

		   /// <summary>
		   /// Desc:产品的搜索关键词。
		   ///可以选填，用于帮助商品匹配搜索。
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="productMoreKeywords2")]
		   public string ProductMoreKeywords2 {get;set;}

		   /// <summary>
		   /// Desc:最小计量单位
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="lotNum")]
		   public int? LotNum {get;set;}

		   /// <summary>
		   /// Desc:产品摘要
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="summary")]
		   public string Summary {get;set;}

		   /// <summary>
		   /// Desc:运费模版ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="freightTemplateId")]
		   public string FreightTemplateId {get;set;}

		   /// <summary>
		   /// Desc:SKU代码
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="skuCode")]
		   public string SkuCode {get;set;}

		   /// <summary>
		   /// Desc:无线SKU库存
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="skuStock")]
		   public bool? SkuStock {get;set;}

		   /// <summary>
		   /// Desc:上传产品的状态（0：未上传，1：已成功）
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="status")]
		   public string Status {get;set;}

		   /// <summary>
		   /// Desc:添加时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addTime")]
		   public DateTime? AddTime {get;set;}

		   /// <summary>
		   /// Desc:添加人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addUser")]
		   public string AddUser {get;set;}

		   /// <summary>
		   /// Desc:是否有效0无效；1有效
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="isValid")]
		   public string IsValid {get;set;}

		   /// <summary>
		   /// Desc:最后更新者
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="lastUpdater")]
		   public string LastUpdater {get;set;}

		   /// <summary>
		   /// Desc:最后更新时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="lastUpdateTime")]
		   public DateTime? LastUpdateTime {get;set;}

		   /// <summary>
		   /// Desc:错误日志
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="errorMessage")]
		   public string ErrorMessage {get;set;}

		   /// <summary>
		   /// Desc:SKU属性图片
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="aeopAeProductPropertys")]
		   public string AeopAeProductPropertys {get;set;}

		   /// <summary>
		   /// Desc:SKU图片
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="aeopAeProductSKUs")]
		   public string AeopAeProductSKUs {get;set;}

		   /// <summary>
		   /// Desc:上传方式（接口/手动）
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="uploadType")]
		   public string UploadType {get;set;}

		   /// <summary>
		   /// Desc:预计上架时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="EstimatedPublishTime")]
		   public DateTime? EstimatedPublishTime {get;set;}

		   /// <summary>
		   /// Desc:上架时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="PublishTime")]
		   public DateTime? PublishTime {get;set;}

		   /// <summary>
		   /// Desc:sku属性ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SkuImgPropertyID")]
		   public string SkuImgPropertyID {get;set;}

		   /// <summary>
		   /// Desc:原刊登产品ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OriginalProductID")]
		   public string OriginalProductID {get;set;}

		   /// <summary>
		   /// Desc:是否是跨账号上传产品时，已上传图片到OSS后替换原图片链接重新上传
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="IsReUploadImg")]
		   public bool? IsReUploadImg {get;set;}

	}
}
