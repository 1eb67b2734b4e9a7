/*
 * Carries the FeedInfo payload of a get-feed response, one feed per object.
 */
namespace AmazonSPAPISDK.Response
{
    public class GetFeedResponse
    {
        public FeedInfo payload { get; set; }
    }
}
