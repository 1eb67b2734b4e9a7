using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Marketplace order header. Id is an identity column. OrderId holds the marketplace's order id
    /// and ErpOrderId holds the internal one. Neither is marked unique here, so a duplicate import
    /// is not blocked by this mapping. OrderTime is the only required field.
    /// </summary>
    [SugarTable("Wish_Order")]
    public class WishOrder
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. OrderTime defaults to DateTime.MinValue,
           /// which an SQL Server datetime column rejects on insert. DaysToFulfill, the shipping
           /// fields and the refund fields stay null until the order reaches those states.
           /// </summary>
           public WishOrder(){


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
           [SugarColumn(ColumnName="sellerID")]
           public string SellerID {get;set;}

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
           /// Desc:买家Id
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="buyer_id")]
           public string BuyerId {get;set;}

           /// <summary>
           /// Desc:下单时间
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="order_time")]
           public DateTime OrderTime {get;set;}

           /// <summary>
           /// Desc:最后更新时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="last_updated")]
           public DateTime? LastUpdated {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="country")]
           public string Country {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="province")]
           public string Province {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="city")]
           public string City {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="name")]
           public string Name {get;set;}

           /// <summary>
           /// Desc:街道地址1
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="street_address1")]
           public string StreetAddress1 {get;set;}

           /// <summary>
           /// Desc:街道地址2
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="street_address2")]
           public string StreetAddress2 {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="zipcode")]
           public string Zipcode {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="phone_number")]
           public string PhoneNumber {get;set;}

           /// <summary>
           /// Desc:剩余发货时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="days_to_fulfill")]
           public int? DaysToFulfill {get;set;}

           /// <summary>
           /// Desc:物流服务商
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="shipping_provider")]
           public string ShippingProvider {get;set;}

           /// <summary>
           /// Desc:物流追踪号
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="tracking_number")]
           public string TrackingNumber {get;set;}

           /// <summary>
           /// Desc:发货时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="shipped_date")]
           public DateTime? ShippedDate {get;set;}

           /// <summary>
           /// Desc:卖家备注
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ship_note")]
           public string ShipNote {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="refunded_by")]
           public string RefundedBy {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="refunded_time")]
           public DateTime? RefundedTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="refunded_reason")]
           public string RefundedReason {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="status")]
           public string Status {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddTime")]
           public DateTime? AddTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           /// <summary>
           /// Desc:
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
           [SugarColumn(ColumnName="premiumcarrier_upgraded")]
           public bool? PremiumcarrierUpgraded {get;set;}
    }
}
