using System;
using SqlSugar;

///<summary>
///表Amazon_OrderGiftInfo
///</summary>
namespace QUASATOR.Model
{
    /// <summary>
    /// The table name has no underscore, unlike the other tables. The key is the composite
    /// (SellerID, OrderID), so only one gift row per seller and order can be stored.
    /// </summary>
    [SugarTable("AmazonOrderGiftInfo")]
    public class AmazonOrderGiftInfo
    {

        /// <summary>
        /// Desc:自增ID
        /// Default:
        /// Nullable:False
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:店铺ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID",IsPrimaryKey = true)]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:订单编号
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "OrderID", IsPrimaryKey = true)]
        public string OrderID { get; set; }

        /// <summary>
        /// Desc:Asin编号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }

        /// <summary>
        /// Desc:Asin图片
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ImageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Desc:SKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }

        /// <summary>
        /// Desc:促销类型 0 优惠券 1 打折 2 满减 3 赠送不是物品 4 赠送物品
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GiftType")]
        public string GiftType { get; set; }

        /// <summary>
        /// Desc:活动编号、优惠券编号/礼品卡号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DiscountCode")]
        public string DiscountCode { get; set; }

        /// <summary>
        /// Desc:折扣金额
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// Desc:获得日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DiscountDate")]
        public DateTime? DiscountDate { get; set; }

        /// <summary>
        /// Desc:亚马逊承诺的几天到货
        /// Default:(0)
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PromiseArrivalDays")]
        public int? PromiseArrivalDays { get; set; }

        /// <summary>
        /// Desc:促销订单号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GiftOrderID")]
        public string GiftOrderID { get; set; }
        
        /// <summary>
        /// Desc:物流单号，承诺从亚马逊出去
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TrackingNumber")]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Desc:是否需要检测到货
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IsCheckArrival")]
        public string IsCheckArrival { get; set; }

        /// <summary>
        /// Desc:预计到货日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "EstimatedArrivalDate")]
        public DateTime? EstimatedArrivalDate { get; set; }
    }
}
