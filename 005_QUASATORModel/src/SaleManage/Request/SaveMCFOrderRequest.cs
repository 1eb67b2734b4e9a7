/*
 * Shapes a request to save an MCF order: a header with address and shipping options, and three
 * item lists for edited, new and selected rows. SaveMCFOrderRequest itself adds no members, so the
 * header and the lists travel as separate types.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.SaleManage.Request
{
    public class SaveMCFOrderRequest:PageBaseModelRequest
    {
    }

    /// <summary>
    /// Several member names match Sa_Order, but here order_date is a string and IsMCFUploadTracking
    /// a bool, while Sa_Order holds a DateTime? and a string, so copying between them needs
    /// conversion.
    /// </summary>
    public class MCFOrder
    {
        public string SellerID { get; set; }
        public string OrderID { get; set; }
        public string order_date { get; set; }
        public string CopyOrderID { get; set; }
        public string name { get; set; }
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string State { get; set; }
        public string email { get; set; }
        public string zip { get; set; }
        public string phone { get; set; }
        public string shipping_service { get; set; }
        public DateTime? shipping_StartDateTime { get; set; }
        public DateTime? shipping_EndDateTime { get; set; }
        public string MFCFulfillmentAction { get; set; }
        public bool IsMCFUploadTracking { get; set; }
        public bool IsShipBlankBox { get; set; }
        public bool IsBlockAmazonLogistics { get; set; }
        public string CustomerOrderID { get; set; }
    }

    public class MCFDetailList
    {
        public List<SaveMFCOrderRequestItem> editChangeRows { get; set; }
        public List<SaveMFCOrderRequestItem> newRows { get; set; }
        public List<SaveMFCOrderRequestItem> selectedRows { get; set; }
    }

    public class SaveMFCOrderRequestItem
    {
        public string ProductCode { get; set; }
        public int? quantity { get; set; }
        public string item_title { get; set; }
        public decimal? price { get; set; }
        /// <summary>
        /// shipping_fee is non-nullable and reads 0 when unset, while quantity and price above stay
        /// null until given.
        /// </summary>
        public decimal shipping_fee { get; set; }
        public string currency { get; set; }
    }
    
    
}
