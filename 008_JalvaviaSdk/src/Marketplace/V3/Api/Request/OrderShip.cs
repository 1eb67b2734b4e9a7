/*
 * Wraps an OrderShipment so that it serializes under the JSON key "orderShipment".
 */
using Newtonsoft.Json;

namespace Jalvavia.Sdk.Marketplace.V3.Api.Request
{
    public class OrderShip
    {
        [JsonProperty(PropertyName = "orderShipment")]
        public OrderShipment OrderShipment { get; set; }

    }
}
