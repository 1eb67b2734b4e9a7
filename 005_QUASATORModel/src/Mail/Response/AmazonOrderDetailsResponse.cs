/*
 * Carries one order line for display: seller, marketplace, order and item ids, ASIN, SKU, product
 * name and count, price with currency, status, purchase date, and image and product links.
 * AmazonOrderHistoryDetailsResponse and QueryMailsDetailResponse each hold a list of these.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// 亚马逊订单明细
    /// </summary>
    public class AmazonOrderDetailsResponse
    {
        public string SellerID { get; set; }
        public string MarketplaceName { get; set; }
        public string OrderID { get; set; }
        public string OrderItemID { get; set; }
        public string Asin { get; set; }
        public string SKU { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public int ProductCount { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Nullable, so a line with no known price stays null; ProductCount is a plain int and
        /// reads 0 when unset.
        /// </summary>
        public decimal? Price { get; set; }
        /// <summary>
        /// 订单状态[订单取消(Canceled)，待付款(Pending)，未发货(Unshipped)，部分发货(PartiallyShipped)，已发货(Shipped)和未完成订单(Invoice Unconfirmed)]
        /// </summary>
        public string OrderStatus { get; set; }
        public DateTime? PurchaseDate { get; set; }
        /// <summary>
        /// 获得访问图片的Url
        /// </summary>
        public string SmallImageUrl { get; set; }
        public string AmazonUrl { get; set; }
    }
}
