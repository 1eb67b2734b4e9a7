using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// Shared reply shape for shipment create and update calls.
    /// </summary>
    public class InboundShipmentResponse
    {
        public InboundShipmentResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
    public class InboundShipmentResult
    {
        /// <summary>
        /// The shipment identifier submitted in the request.
        /// </summary>
        public string ShipmentId { get; set; }
    }
}
