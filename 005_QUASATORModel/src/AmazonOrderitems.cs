using System;
using SqlSugar;

///<summary>
///表Amazon_OrderItems
///</summary>
namespace QUASATOR.Model
{
     /// <summary>
     /// One row per order line, joined to AmazonOrders through OrderID. OrderItemId identifies the
     /// line on the platform.
     /// </summary>
     [SugarTable("Amazon_OrderItems")]
    public class AmazonOrderitems
    {

           /// <summary>
           /// Desc:主键ID自增包含别名和数据库映射属性
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID {get;set;}
           /// <summary>
           /// Desc:亚马逊订单ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:ASIN编号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ASIN")]
           public string ASIN {get;set;}

           /// <summary>
           /// Desc:亚马逊产品编号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "OrderItemId")]
           public string OrderItemId {get;set;}

           /// <summary>
           /// Desc:卖家的Sku编号产品在当前店铺内的ID编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "SellerSKU")]
           public string SellerSKU {get;set;}

           /// <summary>
           /// Desc:产品标题
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Title")]
           public string Title {get;set;}

           /// <summary>
           /// Desc:产品销售总价,尚未 减去任何促销折扣或商品税。
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "Price")]
           public decimal Price {get;set;}

           /// <summary>
           /// Desc:产品销售价格的币种。根据ISO 4217标准。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Currency")]
           public string Currency {get;set;}

           /// <summary>
           /// Desc:产品销售中收取的商品税金额。
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "Tax")]
           public decimal Tax {get;set;}

           /// <summary>
           /// Desc:产品订购数量
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "OrderedQuantity")]
           public int OrderedQuantity {get;set;}

           /// <summary>
           /// Desc:发货数量
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "ShippedQuantity")]
           public int ShippedQuantity {get;set;}

           /// <summary>
           /// Desc:此运费金额包括此物品享受的所有运费促销。
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "ShippingDiscount")]
           public decimal ShippingDiscount {get;set;}

           /// <summary>
           /// Desc:产品的运费金额。
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "ShippingPrice")]
           public decimal ShippingPrice {get;set;}

           /// <summary>
           /// Desc:产品的运费税额。
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "ShippingTax")]
           public decimal ShippingTax {get;set;}

           /// <summary>
           /// Desc:最后更新人
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "Updater")]
           public string Updater {get;set;}

           /// <summary>
           /// Desc:最后更新时间
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime UpdateTime {get;set;}

           /// <summary>
           /// Desc:订单的配送中包含的Amazon物流礼品服务的物品的总费用。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "GiftWrapPrice")]
           public decimal? GiftWrapPrice {get;set;}

           /// <summary>
           /// Desc:订单配送中包含的Amazon物流礼品服务费中商品税金额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "GiftWrapTax")]
           public decimal? GiftWrapTax {get;set;}

           /// <summary>
           /// Desc:订单上所有Amazon促销允许折扣的总额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "PromotionDiscount")]
           public decimal? PromotionDiscount {get;set;}

           /// <summary>
           /// Desc:COD运费
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CODFee")]
           public decimal? CODFee {get;set;}

           /// <summary>
           /// Desc:COD运费带来的促销折扣
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CODFeeDiscount")]
           public decimal? CODFeeDiscount {get;set;}

           /// <summary>
           /// Desc:头程费，与首次过滤表sourceId对应
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "FBAFirstShipFee")]
           public decimal? FBAFirstShipFee {get;set;}

           /// <summary>
           /// Desc:头程费，与首次过滤表sourceId对应
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "FBAFirstShipFeeSourceID")]
           public string FBAFirstShipFeeSourceID {get;set;}

           /// <summary>
           /// Desc:FBA头程费加入时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "FBAFirstShipFeeUpdateTime")]
           public DateTime? FBAFirstShipFeeUpdateTime {get;set;}

           /// <summary>
           /// Desc:FBA首程费类型 新老品
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "FirstShipFeeType")]
           public string FirstShipFeeType {get;set;}

           /// <summary>
           /// Desc:定制的url
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CustomizedURL")]
           public string CustomizedURL {get;set;}

           /// <summary>
           /// Desc:定制发单时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "DInputDate")]
           public DateTime? DInputDate {get;set;}

           /// <summary>
           /// Desc:定制文件是否已下载
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CustomIsExport")]
           public bool? CustomIsExport {get;set;}

           /// <summary>
           /// Desc:0 不是测试订单 -1:是测试订单
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "IsTest")]
           public int? IsTest {get;set;}

           /// <summary>
           /// Desc:订单的任何折扣产生的商品税减免的总额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "PromotionDiscountTax")]
           public decimal? PromotionDiscountTax {get;set;}

           /// <summary>
           /// Desc:ShippingDiscountTax
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ShippingDiscountTax")]
           public decimal? ShippingDiscountTax {get;set;}
    }
}
