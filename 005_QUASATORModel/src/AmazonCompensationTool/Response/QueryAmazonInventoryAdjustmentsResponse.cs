/*
 * One row of an inventory-adjustment query result, combining adjustment fields with seller,
 * listing and report data. Most fields are strings, including quantity, so numeric checks need
 * parsing. adjusteddate and InputDate are non-nullable and hold DateTime.MinValue when never set,
 * while LastUpdateTime may be null.
 */
using System;

namespace QUASATOR.Model.AmazonCompensationTool.Response
{
    public class QueryAmazonInventoryAdjustmentsResponse
    {
        public string SellerID { get; set; }
        public string asinurl { get; set; }
        public string SmallImageUrl { get; set; }
        public string asin1 { get; set; }
        public DateTime adjusteddate { get; set; }
        public string transactionitemid { get; set; }
        public string sku { get; set; }
        public string fnsku { get; set; }
        public string asin { get; set; }
        public string productname { get; set; }
        public string fulfillmentcenterid { get; set; }
        public string quantity { get; set; }
        public string reason { get; set; }
        public string disposition { get; set; }
        public Nullable<DateTime> LastUpdateTime { get; set; }
        public string ReportID { get; set; }
        public string MerchantId { get; set; }
        public DateTime InputDate { get; set; }
    }
}
