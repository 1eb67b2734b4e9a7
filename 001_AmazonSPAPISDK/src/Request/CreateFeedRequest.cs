using System.Collections.Generic;

namespace AmazonSPAPISDK.Request
{
    /// <summary>
    /// Body of CreateFeedDocument: the content type the feed file is uploaded with.
    /// </summary>
    public class CreateFeedDocumentRequest
    {
        public string contentType { get; set; }
    }

    /// <summary>
    /// Body of CreateFeed: the feed type, the id of the uploaded feed document and the target
    /// marketplaces.
    /// </summary>
    public class CreateFeedRequest
    {
        public string feedType { get; set; }
        public string inputFeedDocumentId { get; set; }
        public List<string> marketplaceIds { get; set; }
    }
}
