/*
 * Same shape as ConfirmTransportResponse: a CommonTransportResult payload plus a list of Error
 * entries.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class VoidTransportResponse
    {
        public CommonTransportResult payload { get; set; }
        public List<Error> errors { get; set; }
    }
}
