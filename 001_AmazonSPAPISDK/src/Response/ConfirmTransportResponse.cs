/*
 * Pairs a CommonTransportResult payload with a list of Error entries; either stays null when
 * absent.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class ConfirmTransportResponse
    {
        public CommonTransportResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
}
