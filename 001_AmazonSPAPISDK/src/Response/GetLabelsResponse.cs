/*
 * Wraps a label reply: a payload holding a download URL, or a list of errors.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetLabelsResponse
    {
        public LabelDownloadURL payload { get; set; }
        public List<Error> errors { get; set; }
    }
    public class LabelDownloadURL
    {
        public string DownloadURL { get; set; }
    }
}
