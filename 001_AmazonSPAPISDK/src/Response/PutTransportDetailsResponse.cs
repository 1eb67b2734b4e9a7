/*
 * Transport update result with two error channels: a top-level errors list, and an ErrorCode and
 * ErrorDescription beside TransportStatus inside payload.TransportResult.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class PutTransportDetailsResponse
    {

        public CommonTransportResult payload { get; set; }

        public List<Error> errors { get; set; }

    }

    public class CommonTransportResult
    {
        public TransportResult TransportResult { get; set; }
    }

    public class TransportResult
    {
        public string TransportStatus { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorDescription { get; set; }
    }
}
