/*
 * Wraps a bill-of-lading reply: a payload holding a download URL, or a list of errors.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetBillOfLadingResponse
    {
        public BillOfLadingDownloadURL payload { get; set; }
        public List<Error> errors { get; set; }
    }
    public class BillOfLadingDownloadURL
    {
        public string DownloadURL { get; set; }
    }
}
