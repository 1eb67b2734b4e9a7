using System.Collections.Generic;
using AmazonSPAPISDK.Request.CreateInboundShipmentPlanRequest;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// Only one of payload or errors is expected to be filled.
    /// </summary>
    public class CreateInboundShipmentPlanResponse
    {
        /// <summary>
        /// Null when the call fails; read errors instead.
        /// </summary>
        public CreateInboundShipmentPlanResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
    /// <summary>
    /// Holds the plans created for one request; the items may be split over several shipments.
    /// </summary>
    public class CreateInboundShipmentPlanResult
    {
        /// <summary>
        /// describes how Amazon wants items in the inbound shipment plans to be labeled, packaged, and arranged on pallets for shipping. Amazon has identified an appropriate destination fulfillment center for each inbound shipment plan.
        /// </summary>
        public List<InboundShipmentPlan> InboundShipmentPlans { get; set; }
    }
    /// <summary>
    /// One plan per destination fulfillment center; ShipmentId is what later create and update
    /// calls refer to.
    /// </summary>
    public class InboundShipmentPlan
    {
        /// <summary>
        /// A unique shipment identifier provided by a sending/receiving system. For more information, refer to FAQs at http://sellercentral.amazon.com.
        /// </summary>
        public string ShipmentId { get; set; }
        /// <summary>
        /// The destination fulfillment center.
        /// </summary>
        public string DestinationFulfillmentCenterId { get; set; }
        /// <summary>
        /// The address to ship to.
        /// </summary>
        public Address ShipToAddress { get; set; }
        /// <summary>
        /// The type of labeling Amazon will perform.
        /// </summary>
        public LabelPrepType LabelPrepType { get; set; }
        /// <summary>
        /// A list of items in a plan.
        /// </summary>
        public List<InboundShipmentPlanItem> Items { get; set; }
        /// <summary>
        /// Information about the preorder fees for the items in the shipment. If you do not send third party shipping requests within 48 hours of receiving your plan, the fees and lead time promises in the plan results will be updated. Use the listInboundShipmentItems operation to retrieve the latest fees and lead time promises.
        /// </summary>
        public BoxContentsFeeDetails EstimatedBoxContentsFee { get; set; }
    }

    /// <summary>
    /// Quantity is the count for this plan only, and may be part of the requested amount.
    /// </summary>
    public class InboundShipmentPlanItem
    {
        /// <summary>
        /// The seller SKU of the item.
        /// </summary>
        public string SellerSKU { get; set; }
        /// <summary>
        /// The Amazon fulfillment network SKU of the item.
        /// </summary>
        public string FulfillmentNetworkSKU { get; set; }
        /// <summary>
        ///  The quantity of an item in the plan.
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// A list of preparation instructions and who is responsible for the preparation.
        /// </summary>
        public List<PrepDetails> PrepDetailsList { get; set; }
    }
}
