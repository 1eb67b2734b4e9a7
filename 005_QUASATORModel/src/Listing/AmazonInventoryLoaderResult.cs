/*
 * Pairs a success flag with a long Id as one operation's outcome.
 */
namespace QUASATOR.Model.Listing
{
    public class AmazonInventoryLoaderResult
    {
        public bool IsSuccess { get; set; }

        public long Id { get; set; }
    }
}
