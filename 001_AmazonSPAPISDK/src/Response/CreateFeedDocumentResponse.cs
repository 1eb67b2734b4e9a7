/*
 * Wraps the FeedDocument payload returned when a feed document is created.
 */
namespace AmazonSPAPISDK.Response
{
    public class CreateFeedDocumentResponse
    {
        public FeedDocument payload { get; set; }
    }
}
