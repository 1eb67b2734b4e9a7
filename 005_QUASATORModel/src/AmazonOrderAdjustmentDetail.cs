using System;
using SqlSugar;

///<summary>
///表Amazon_OrderAdjustmentDetail
///</summary>
namespace QUASATOR.Model
{
     /// <summary>
     /// Line-level breakdown of an adjustment. PRecordID joins it to the header's RecordID, and
     /// OrderID with AmazonOrderItemCode names the order line.
     /// </summary>
     [SugarTable("Amazon_OrderAdjustmentDetail")]
    public class AmazonOrderadjustmentdetail
    {

           /// <summary>
           /// Desc:主键ID自增包含别名和数据库映射属性
           /// Default:
           /// Nullable:False
           /// </summary>
           [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID {get;set;}
           /// <summary>
           /// Desc:其AdjustmentItemID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "RecordID")]
           public string RecordID {get;set;}

           /// <summary>
           /// Desc:其父节点ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "PRecordID")]
           public string PRecordID {get;set;}

           /// <summary>
           /// Desc:亚马逊订单ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "OrderID")]
           public string OrderID {get;set;}

           /// <summary>
           /// Desc:AmazonOrderItemCode
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "AmazonOrderItemCode")]
           public string AmazonOrderItemCode {get;set;}

           /// <summary>
           /// Desc:SellerSKU
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "SellerSKU")]
           public string SellerSKU {get;set;}

           /// <summary>
           /// Desc:保留字段
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "MerchantOrderItemID")]
           public string MerchantOrderItemID {get;set;}

           /// <summary>
           /// Desc:保留字段
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "MerchantAdjustmentItemID")]
           public string MerchantAdjustmentItemID {get;set;}

           /// <summary>
           /// Desc:退款原因
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "AdjustmentReason")]
           public string AdjustmentReason {get;set;}

           /// <summary>
           /// Desc:产品本金
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName = "Principal")]
           public decimal Principal {get;set;}

           /// <summary>
           /// Desc:运费本金
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Shipping")]
           public decimal? Shipping {get;set;}

           /// <summary>
           /// Desc:产品税额
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Tax")]
           public decimal? Tax {get;set;}

           /// <summary>
           /// Desc:运费税额
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ShippingTax")]
           public decimal? ShippingTax {get;set;}

           /// <summary>
           /// Desc:重新上架的费用。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "RestockingFee")]
           public decimal? RestockingFee {get;set;}

           /// <summary>
           /// Desc:重新上架的费用的税额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "RestockingFeeTax")]
           public decimal? RestockingFeeTax {get;set;}

           /// <summary>
           /// Desc:产品销售额外收取的礼品包装费用。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "GiftWrap")]
           public decimal? GiftWrap {get;set;}

           /// <summary>
           /// Desc:产品销售额外收取的礼品包装服务费用的税额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "GiftWrapTax")]
           public decimal? GiftWrapTax {get;set;}

           /// <summary>
           /// Desc:销售的附加费（例如税、其他费用等）。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Surcharge")]
           public decimal? Surcharge {get;set;}

           /// <summary>
           /// Desc:退还退货的客户的运费。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ReturnShipping")]
           public decimal? ReturnShipping {get;set;}

           /// <summary>
           /// Desc:商家提供的额外补偿。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Goodwill")]
           public decimal? Goodwill {get;set;}

           /// <summary>
           /// Desc:因出口而征收的任何额外费用（例如关税）。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "ExportCharge")]
           public decimal? ExportCharge {get;set;}

           /// <summary>
           /// Desc:货到付款订单的费用。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "COD")]
           public decimal? COD {get;set;}

           /// <summary>
           /// Desc:COD费用的税额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CODTax")]
           public decimal? CODTax {get;set;}

           /// <summary>
           /// Desc:转账类型中“其他”的金额。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "Other")]
           public decimal? Other {get;set;}

           /// <summary>
           /// Desc:当更换物品数量大于0且重新配送易腐物品时退还的运费。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "FreeReplacementReturnShipping")]
           public decimal? FreeReplacementReturnShipping {get;set;}

           /// <summary>
           /// Desc:折扣抵扣的产品费用。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "PromotionPrincipal")]
           public decimal? PromotionPrincipal {get;set;}

           /// <summary>
           /// Desc:折扣抵扣的运费。
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "PromotionShipping")]
           public decimal? PromotionShipping {get;set;}

           /// <summary>
           /// Desc:默认CAD
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "CurrencyID")]
           public string CurrencyID {get;set;}

           /// <summary>
           /// Desc:退货数量
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName = "QuantityCancelled")]
           public int? QuantityCancelled {get;set;}
    }
}
