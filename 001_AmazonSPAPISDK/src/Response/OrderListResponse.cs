/*
 * Newtonsoft.Json model for an orders listing: the lowercase "payload" key fills Payload, which
 * holds the page of Order objects, a NextToken and the two cutoff values, all kept as strings.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using System.Xml.Serialization;

namespace AmazonSPAPISDK.Response
{
    [Serializable]
    public class OrderListResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "payload")]
        public OrderPayload Payload { get; set; }
    }

    public class OrderPayload
    {
        public List<Order> Orders { get; set; }
        public string NextToken { get; set; }
        public string LastUpdatedBefore { get; set; }
        public string CreatedBefore { get; set; }
    }
}
