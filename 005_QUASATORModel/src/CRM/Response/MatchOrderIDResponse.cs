/*
 * Order details returned for review matching. Every date is a non-nullable DateTime, so a missing
 * one reads as DateTime.MinValue, and Rating is a plain decimal.
 */
using System;

namespace QUASATOR.Model.CRM.Response
{
    public class MatchOrderIDResponse
    {
        public string SellerID { get; set; }
        public string OrderID { get; set; }
        public DateTime PurchaseDate { get; set; }
        public string ShippingName { get; set; }
        public string BuyerName { get; set; }
        public DateTime ShipmentDate { get; set; }
        public DateTime EstimatedArrivalDate { get; set; }
        public string OrderStatus { get; set; }
        public decimal Rating { get; set; }
    }
}
