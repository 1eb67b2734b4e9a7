/*
 * Sets the status of one keyword, which is identified by its string keyword ID.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class KeywordsStateRequest
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        public string keywordid { get; set; }

        public int status { get; set; }
    }
}
