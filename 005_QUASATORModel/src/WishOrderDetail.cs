using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Order line. It ties to the header only through the ErpOrderId, OrderId or TransactionId
    /// strings; there is no foreign key in this mapping. All amounts are nullable decimals, so a
    /// line total computed as Price * Quantity is null whenever either value is missing. For
    /// example, 5.00 * null gives null.
    /// </summary>
    [SugarTable("Wish_Order_Detail")]
    public class WishOrderDetail
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. Every property except Id can stay null.
           /// </summary>
           public WishOrderDetail(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="id",IsPrimaryKey=true,IsIdentity =true)]
           public int Id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ERP_order_id")]
           public string ErpOrderId {get;set;}

           /// <summary>
           /// Desc:Wish订单Id
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="order_id")]
           public string OrderId {get;set;}

           /// <summary>
           /// Desc:交易Id
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="transaction_id")]
           public string TransactionId {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="product_id")]
           public string ProductId {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="variant_id")]
           public string VariantId {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="quantity")]
           public int? Quantity {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="sku")]
           public string Sku {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="product_name")]
           public string ProductName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="product_image_url")]
           public string ProductImageUrl {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="color")]
           public string Color {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="size")]
           public string Size {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="cost")]
           public decimal? Cost {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="price")]
           public decimal? Price {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="shipping_cost")]
           public decimal? ShippingCost {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="shipping")]
           public decimal? Shipping {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="order_total")]
           public decimal? OrderTotal {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="currency")]
           public string Currency {get;set;}
    }
}
