/*
 * Order lookup envelope; JsonProperty maps the JSON key payload onto the Payload property.
 */
using Newtonsoft.Json;
using System;

namespace AmazonSPAPISDK.Response
{
    [Serializable]
    public class OrderResponse
    {
        [JsonProperty(PropertyName = "payload")]
        public OrderDetailPayload Payload { get; set; }
    }
}
