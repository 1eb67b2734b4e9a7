/*
 * Shapes one row of an FBA sales report for a seller SKU: listing data, sales for today, yesterday
 * and the same day last week, FBA stock counts and linked product fields. Values are plain
 * settable properties; nothing here computes or checks them, and the detail rows for the current
 * page ride along in a list.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Response
{
    public class AmazonFBAImmediateSalesReportResponse
    {
        public int RowNum { get; set; }
        /// <summary>
        /// SKU图片地址
        /// </summary>
        public string SmallImageUrl { get; set; }
        public string SellerID { get; set; }
        public string PASIN { get; set; }
        public string ASIN { get; set; }
        public string SellerSKU { get; set; }
        /// <summary>
        /// Flagged is a number, while FlagName and bgColor are text stored beside it; nothing here
        /// keeps the three in step.
        /// </summary>
        public int Flagged { get; set; }
        public string FlagName { get; set; }
        public string bgColor { get; set; }
        public double CurrentPrice { get; set; }
        public string Currency { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// ItemName
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 当天销售件数
        /// </summary>
        public int TodaySaleQty { get; set; }
        /// <summary>
        /// 当天订单数
        /// </summary>
        public int TodayOrderQty { get; set; }
        /// <summary>
        /// 当天销售额
        /// </summary>
        public double TodaySaleMoney { get; set; }
        /// <summary>
        /// Quantities and sale totals are non-nullable and read 0 when unset, but each period's
        /// price is a nullable double, so a price can be absent while its counts read 0.
        /// </summary>
        public double? TodayPrice { get; set; }
        /// <summary>
        /// 昨天销售件数
        /// </summary>
        public int YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨天订单数
        /// </summary>
        public int YestodayOrderQty { get; set; }
        /// <summary>
        /// 昨天销售额
        /// </summary>
        public double YestodaySaleMoney { get; set; }
        public double? YestodayPrice { get; set; }
        public int LastWeekSameDaySaleQty { get; set; }
        public int LastWeekSameDayOrderQty { get; set; }
        public double LastWeekSameDaySaleMoney { get; set; }
        public double? LastWeekSameDayPrice { get; set; }
        public int Working { get; set; }
        /// <summary>
        /// 调仓中
        /// </summary>
        public int Inbound { get; set; }
        /// <summary>
        /// 可售
        /// </summary>
        public int Fulfillable { get; set; }
        /// <summary>
        /// 不可售
        /// </summary>
        public int Unsellable { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public int Reserved { get; set; }
        /// <summary>
        /// 接收中
        /// </summary>
        public int Receiving { get; set; }
        /// <summary>
        /// StoreQty and PurOnroad are nullable, unlike the FBA stock counts above, which read 0
        /// when unset.
        /// </summary>
        public int? StoreQty { get; set; }
        public int? PurOnroad { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductCName { get; set; }
        public string ProductTypeCode { get; set; }
        public string Lister { get; set; }
        public string MarketplaceName { get; set; }
        /// <summary>
        /// This list stays null unless assigned; the property shares its name with its element
        /// type.
        /// </summary>
        public List<CurrentPageDetailDataTable> CurrentPageDetailDataTable { get; set; }
    }
}
