/*
 * Asks for the detail rows of one log record, which is named by its ID as a string.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class AmazonPreventFollowSellLogDtlRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string ID { get; set; }
    }
}
