/*
 * Carries the CreateFeedResultInfo payload of a create-feed response.
 */
namespace AmazonSPAPISDK.Response
{
    public class CreateFeedResponse
    {
        public CreateFeedResultInfo payload { get; set; }
    }
}
