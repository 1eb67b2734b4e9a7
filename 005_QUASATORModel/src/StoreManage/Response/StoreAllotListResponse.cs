/*
 * One row of the stock transfer list: allot number, outbound and inbound stores, last out and in
 * dates, input date, delivery days and tracking number. It also holds the product with its out,
 * received and unreceived quantities.
 */
using System;

namespace QUASATOR.Model.StoreManage.Response
{
    public class StoreAllotListResponse
    {
        public string AllotNumber { get; set; }

        public string OutStoreID { get; set; }

        public string InStoreID { get; set; }

        public DateTime? LastOutStoreDate { get; set; }

        public DateTime? LastInStoreDate { get; set; }

        public DateTime? InputDate { get; set; }

        /// <summary>
        /// DeliveryDays is nullable, so a row can carry no day count at all rather than zero.
        /// </summary>
        public int? DeliveryDays { get; set; }

        public string TrackingNumber { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public int OutQty { get; set; }

        public int ReceivedQty { get; set; }

        public int UnReceivedQty { get; set; }
    }
}
