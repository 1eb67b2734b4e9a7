/*
 * Keyword save payload: keyword text for one ASIN, with its marketplace and category name.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 保存关键词
    /// </summary>
    public class SaveKeywordsRequest
    {
        public string MarketPlaceName { get; set; }
        public string CategoryName { get; set; }
        public string KeywordsContent { get; set; }
        public string ASIN { get; set; }
    }
}
