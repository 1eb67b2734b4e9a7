/*
 * Carries the FeedDocument payload of a get-feed-document response.
 */
namespace AmazonSPAPISDK.Response
{
    public class GetFeedDocumentResponse
    {
        public FeedDocument payload { get; set; }
    }
}
