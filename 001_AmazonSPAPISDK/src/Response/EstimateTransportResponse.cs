/*
 * Wraps a transport estimate reply: a shared transport result payload, plus any errors.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class EstimateTransportResponse
    {
        public CommonTransportResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
}
