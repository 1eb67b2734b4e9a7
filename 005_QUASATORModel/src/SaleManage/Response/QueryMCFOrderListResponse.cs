/*
 * Shapes one row of an MCF order list with its line items and tracking records. The header keeps
 * flags and dates as strings, and two nested lists carry MfcDetail lines and MfcTracking records,
 * each null until assigned.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.SaleManage.Response
{
    public class QueryMCFOrderListResponse
    {
        public string SellerID { get; set; }
        /// <summary>
        /// IsMCFUploadTracking is a string here, as on Sa_Order, but a bool on MCFOrder.
        /// </summary>
        public string IsMCFUploadTracking { get; set; }
        public string CopyOrderID { get; set; }
        public string order_date { get; set; }
        public string Order_ID { get; set; }
        public string Tracking_number { get; set; } 
        public string name { get; set; }
        public string Order_status { get; set; }
        public string shipping_service { get; set; }
        public string shipping_StartDateTime { get; set; }
        public string shipping_EndDateTime { get; set; }
        public string payment_currency { get; set; }
        public string Oorder_type { get; set; }
        public List<MfcDetail> MfcDetails { get; set; }
        public List<MfcTracking> MfcTrackings { get; set; }
    }

    public class MfcDetail
    {
        public string order_id { get; set; }
        public string Asin1 { get; set; }
        public string SmallImageUrl { get; set; }
        public string MarketplaceName { get; set; }
        /// <summary>
        /// quantity is an int here, while Sa_OrderDtl holds quantity as decimal?.
        /// </summary>
        public int quantity { get; set; }
        public string Productcode { get; set; }
    }

    public class MfcTracking
    {
        public string MFCOrderID { get; set; }
        public string Shipping_method { get; set; }
        public string Shipping_date { get; set; }
        public string PrintTime { get; set; }
        public string Tracking_number { get; set; }
        /// <summary>
        /// shipping_fee is a float, while Sa_Order and Sa_OrderDtl use decimal?; IsNeedConfirm
        /// reads false when unset.
        /// </summary>
        public float shipping_fee { get; set; }
        public string Shipping_currency { get; set; }
        public string Sync_sign { get; set; }
        public bool IsNeedConfirm { get; set; }
        public string TCheckDateTime { get; set; }
    }
}
