/*
 * Wraps a transport details reply: the payload nests a TransportContent object, and errors lists
 * any failures.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetTransportDetailsResponse
    {
        public GetTransportDetailsResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
    public class GetTransportDetailsResult
    {
        public TransportContent TransportContent { get; set; }
    }
}
